/*
 * Pooled ice bomb that is launched up and to the right when enabled. When it first touches the
 * object named BACKGROUNDS, it waits 0.15 seconds, then plays its sound, spawns an iceWave where
 * it is and goes back to the pool.
 */
using UnityEngine;
using GAF.Core;

public class iceBomb : MonoBehaviour
{
	Rigidbody2D	rigidBody;
	Transform myTransform;
	bool isFirstTym;
	bool isDone;

	// Use this for initialization
	void Start ()	{	
	}
	
	void OnEnable ()
	{
		rigidBody = GetComponent<Rigidbody2D>();
		myTransform = this.transform;

		rigidBody.AddForce(Vector2.up * lorravelTools.randomDecimal(360f, 450f));
		rigidBody.AddForce(Vector2.right * lorravelTools.randomDecimal(390f, 420f));
		isFirstTym = false;
		// Reset on each enable so that a reused bomb can trigger again.
		isDone = false;
	}

	public void genExplotion(){
		SoundSystem.instance.playAudioClip(SoundSystem.instance.soundIceBomb, 2, false);
		// The wave spawns at the bomb's position with no offset, unlike the grenade's explosion.
		ObjectPool.instance.GetObjectForType("iceWave", true, new Vector2(myTransform.position.x, myTransform.position.y), 1, false, false, "none");
		ObjectPool.instance.PoolObject(this.gameObject);
	}

	void OnCollisionEnter2D(Collision2D collision) {
		// Collisions with any other object are ignored, and isDone stops the same surface from
		// queuing a second blast.
		if( isDone == false && collision.gameObject.name == "BACKGROUNDS" ){
			Invoke("genExplotion", 0.15f);
			isDone = true;
		}
	}

	// Update is called once per frame
	void Update ()	{	
	}
}
