/*
 * These tests check SecurePrefs and ObjectPool on their own, without the full scene. SecurePrefs
 * should read back what it wrote, and read 0 when the raw PlayerPrefs value under the same key was
 * changed or never written through it. The ObjectPool tests use MakePool, which buffers one copy
 * of each prefab and steps a frame so the buffer is filled before GetObjectForType and PoolObject
 * are called.
 */
using UnityEngine;
using Xunit;

public class RulesTests : SceneTest
{
	[Fact]
	public void SecurePrefsReadsBackWhatItWroteAndZeroWhenTheCheckFails()
	{
		// keys is static, so it is set before any SecurePrefs call.
		SecurePrefs.keys = new[] { "a", "b" };
		SecurePrefs.SetInt("slot1tataybadge", 42);
		Assert.Equal(42, SecurePrefs.GetInt("slot1tataybadge"));

		// Overwriting the raw value under the same key without going through SecurePrefs makes the
		// check fail, so GetInt returns 0.
		PlayerPrefs.SetInt("slot1tataybadge", 9000);
		Assert.Equal(0, SecurePrefs.GetInt("slot1tataybadge"));

		PlayerPrefs.SetInt("plainKey", 5);
		Assert.Equal(0, SecurePrefs.GetInt("plainKey"));
	}

	static ObjectPool MakePool(params GameObject[] prefabs)
	{
		ObjectPool pool = new GameObject("ObjectPool").AddComponent<ObjectPool>();
		pool.objectPrefabs = prefabs;
		pool.amountToBuffer = new int[prefabs.Length];
		for (int i = 0; i < prefabs.Length; i++) pool.amountToBuffer[i] = 1;
		// This frame runs the pool's start-up so the buffered copies exist before the first
		// request.
		EngineHost.Step();
		return pool;
	}

	static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		prefab.SetActive(false);
		return prefab;
	}

	[Fact]
	public void PoolHandsOutNamedCopiesWhereAskedAndNullWhenNoneIsFree()
	{
		GameObject prefab = Prefab("star");
		ObjectPool pool = MakePool(prefab);

		GameObject copy = pool.GetObjectForType("star", true, new Vector2(3f, -2f));
		Assert.NotSame(prefab, copy);
		Assert.Equal("star", copy.name);
		Assert.True(copy.activeSelf);
		Assert.Equal(3f, copy.transform.position.x);
		Assert.Equal(-2f, copy.transform.position.y);
		// Only one copy is buffered and it is out. With true the pool returns null, while with
		// false it still hands out an object.
		Assert.Null(pool.GetObjectForType("star", true, Vector2.zero));
		Assert.NotNull(pool.GetObjectForType("star", false, Vector2.zero));
	}

	[Fact]
	public void PoolKeepsTheCopysOwnPlacementWhenAsked()
	{
		GameObject point = new GameObject("point") { tag = "rapidWavePoint" };
		point.transform.position = new Vector3(2f, 3f, 0);
		GameObject prefab = Prefab("rapidWave");
		prefab.AddComponent<rapidWave>();
		ObjectPool pool = MakePool(prefab);

		// The final true keeps the copy's own placement: the rapidWave component puts it at the
		// tagged point (2, 3) rather than the given (9, 9).
		GameObject wave = pool.GetObjectForType("rapidWave", true, new Vector2(9f, 9f), 1, true);
		Assert.Equal(2f, wave.transform.position.x);
		Assert.Equal(3f, wave.transform.position.y);
	}

	[Fact]
	public void PoolTakesACopyBackOnceWhenPooledTwice()
	{
		ObjectPool pool = MakePool(Prefab("bullet"));
		GameObject copy = pool.GetObjectForType("bullet", true, Vector2.zero);

		// Pooling the same copy twice returns it to the free list only once, so the first request
		// gets it back and the second gets null.
		pool.PoolObject(copy);
		pool.PoolObject(copy);

		Assert.False(copy.activeSelf);
		Assert.Same(copy, pool.GetObjectForType("bullet", true, Vector2.zero));
		Assert.Null(pool.GetObjectForType("bullet", true, Vector2.zero));
	}
}
