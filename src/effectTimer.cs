using UnityEngine;

/// <summary>
/// Sends an effect that has no class of its own (explosions, smoke, heads, sliced halves) back to
/// the pool when its clip would end.
/// </summary>
public class effectTimer : MonoBehaviour
{
	public float seconds = 0.5f;

	void OnEnable()
	{
		Invoke("balikSaPool", seconds);
	}

	void OnDisable()
	{
		CancelInvoke("balikSaPool");
	}

	public void balikSaPool()
	{
		ObjectPool.instance.PoolObject(gameObject);
	}
}
