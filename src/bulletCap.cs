using UnityEngine;

/// <summary>
/// A spent casing ("bullet", "shotgunShell", or "bulletCapMenu" on the main menu): thrown up and
/// back out of the gun, then returned to the pool.
/// </summary>
public class bulletCap : MonoBehaviour
{
	Rigidbody2D rigidBody;

	void OnEnable()
	{
		rigidBody = GetComponent<Rigidbody2D>();
		rigidBody.velocity = Vector2.zero;
		rigidBody.AddForce(Vector2.up * lorravelTools.randomDecimal(200f, 300f));
		rigidBody.AddForce(Vector2.right * lorravelTools.randomDecimal(-120f, -60f));
		rigidBody.AddTorque(lorravelTools.randomDecimal(-30f, 30f));
		CancelInvoke("balikSaPool");
		Invoke("balikSaPool", 1.2f);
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
