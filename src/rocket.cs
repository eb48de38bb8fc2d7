/*
 * Drives a pooled rocket that accelerates to the right. Each enable resets rotation and speed and
 * starts a smoke puff every 0.025 s; disabling stops the puffs. Speed grows by 0.015 on each
 * physics step. The rocket is pooled past x 8.4 or on any collision, with an explosion and sound
 * when it hits an "enemy".
 */
using UnityEngine;

public class rocket : MonoBehaviour {

	Rigidbody2D rigidBody;
	Transform myTransform;
	float speed;

	// Use this for initialization
	void Start () 
	{
		
	}

	void OnEnable()
	{
		rigidBody = GetComponent<Rigidbody2D>();
		myTransform = transform;
		transform.rotation = Quaternion.Euler(new Vector2(0,0));
		speed = 0;

		CancelInvoke("genSmk");
		// Cancelling first keeps a re-enabled rocket from running two smoke timers.
		InvokeRepeating("genSmk", 0.025f, 0.025f);

	}
	void OnDisable()
	{
		CancelInvoke("genSmk");
	}


	void genSmk()
	{
		ObjectPool.instance.GetObjectForType("smoke", true, new Vector2(transform.position.x-1.5f, transform.position.y));	
	}

	void OnCollisionEnter2D(Collision2D collision)
	{
		if(collision.gameObject.tag == "enemy")
		{
			SoundSystem.instance.playAudioClip(SoundSystem.instance.explotion);
			// The explosion spawns 1.5 ahead of the rocket, mirroring the smoke that trails 1.5
			// behind it.
			ObjectPool.instance.GetObjectForType("explotion", true, new Vector2(myTransform.position.x + 1.5f, myTransform.position.y));
			ObjectPool.instance.PoolObject(gameObject);
        }
		balikSaPool();
	}

	public void balikSaPool()
	{
		ObjectPool.instance.PoolObject(gameObject);
	}

	void FixedUpdate () 
	{
		if(transform.position.x >= 8.4f)
		{
			balikSaPool();
		}

		speed += 0.015f;
		lorravelTools.moveGameObjectX(gameObject, speed);
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
