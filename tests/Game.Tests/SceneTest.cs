using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Every test starts from an empty engine: no objects, timers or preferences.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		EngineHost.Reset();
		Random.InitState(7);
		GameVars.gameOverCount = 0;
		Manager.isMute = false;
	}

	/// <summary>Builds the scene and runs its first frame, as a launch does.</summary>
	protected static GameScene Launch()
	{
		GameScene scene = new GameScene();
		EngineHost.Step();
		return scene;
	}

	/// <summary>Launches and starts a run once the loading screen is gone.</summary>
	protected static GameScene StartRun()
	{
		GameScene scene = Launch();
		RunUntil(3.5);
		scene.gameVars.startNow();
		RunFor(0.1);
		return scene;
	}

	protected static void Tap()
	{
		EngineHost.Tap();
		RunFor(0.2);
	}

	/// <summary>Takes an enemy from the pool as the game does, and puts it at x.</summary>
	protected static Enemy Spawn(string kind, float x)
	{
		Enemy enemy = ObjectPool.instance.GetObjectForType(kind, true, Vector2.zero, 1, true).GetComponent<Enemy>();
		lorravelTools.setGameObjectX(enemy.gameObject, x);
		return enemy;
	}

	/// <summary>The enemies in play, the boss among them when it is on.</summary>
	protected static Enemy[] Enemies(string kind = null)
	{
		GameObject[] objs = GameObject.FindGameObjectsWithTag("enemy");
		if (kind != null) objs = System.Array.FindAll(objs, o => o.name == kind);
		return System.Array.ConvertAll(objs, o => o.GetComponent<Enemy>());
	}

	/// <summary>Runs frames until the game clock (scaled time) reaches the given second.</summary>
	protected static void RunUntil(double gameTime)
	{
		while (EngineHost.GameTime < gameTime) EngineHost.Step();
	}

	protected static void RunFor(double gameSeconds)
	{
		RunUntil(EngineHost.GameTime + gameSeconds);
	}

	/// <summary>Whether an active object of that name (a pooled copy, say) is in play.</summary>
	protected static bool InPlay(string name)
	{
		return GameObject.Find(name) != null;
	}
}
