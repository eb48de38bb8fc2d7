using UnityEngine;

/// <summary>A fire wave on the ground ("fireWave", tagged so); enemies that touch it burn.</summary>
public class fire : MonoBehaviour
{
	public void pool()
	{
		ObjectPool.instance.PoolObject(gameObject);
	}
}
