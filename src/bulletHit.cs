using UnityEngine;

/// <summary>
/// The bullet that a shot sends ("bulletHit", "bulletHit2", "bulletHitShotgun1-3"): it flies
/// right and takes life off the first enemy it touches, then goes back to the pool. The stone
/// thrower's bullets are the same with isBatoBullet set.
/// </summary>
public class bulletHit : MonoBehaviour
{
	public float speed = 0.5f;
	public float speedY;
	public bool isBatoBullet;
	bool isDone;

	void OnEnable()
	{
		isDone = false;
	}

	void FixedUpdate()
	{
		lorravelTools.moveGameObjectX(gameObject, speed);
		lorravelTools.moveGameObjectY(gameObject, speedY);
		if(transform.position.x >= 10f)
			ObjectPool.instance.PoolObject(gameObject);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		Enemy enemy = other.GetComponent<Enemy>();
		if(isDone || !enemy || enemy.isDead)
			return;
		isDone = true;
		enemy.minusLife(gameObject, isBatoBullet);
		ObjectPool.instance.PoolObject(gameObject);
	}
}
