/*
 * Drives a thrown grenade: each time it is enabled it gets a random launch and spin, and its first
 * collision arms a timer that spawns an explosion and returns the grenade to the object pool.
 * Every collision plays a bounce sound, but only the first one schedules the blast.
 */
using UnityEngine;
using UnityEngine.UI;
using GAF.Core;

public class Grenade : MonoBehaviour
{
	Rigidbody2D	rigidBody;
	Transform myTransform;
	bool isFirstTym;
	public bool fromBato;
	bool isDone;

	void OnEnable ()
	{
		rigidBody = GetComponent<Rigidbody2D>();
		myTransform = this.transform;

		// When fromBato is set, the throw uses a fixed small upward push and a narrower spin.
		// Otherwise the grenade gets a much larger random upward force.
		if( fromBato == true ){
			rigidBody.AddForce(Vector2.up * 40);
			rigidBody.AddForce(Vector2.right * lorravelTools.randomDecimal(255f, 377f));
			rigidBody.AddTorque(lorravelTools.randomDecimal(-20f,-20f)); 
		}else{
			rigidBody.AddForce(Vector2.up * lorravelTools.randomDecimal(440,580));
			rigidBody.AddForce(Vector2.right * lorravelTools.randomDecimal(295f, 330f));
			rigidBody.AddTorque(lorravelTools.randomDecimal(-20f,-55f)); 
		}
		// Reset here because pooled grenades are enabled again; without it, a reused grenade would
		// never explode.
		isDone = false;
		isFirstTym = false;
	}

	public void genExplotion(){
		SoundSystem.instance.playAudioClip(SoundSystem.instance.explotion, 1, false);
		// The explosion is placed 1.33 units above the grenade's centre.
		ObjectPool.instance.GetObjectForType("explotion", true, new Vector2(myTransform.position.x, myTransform.position.y + 1.33f), 1, false, false, "none");
		ObjectPool.instance.PoolObject(this.gameObject);
	}

	void OnCollisionEnter2D(Collision2D collision) {
		SoundSystem.instance.playAudioClip(SoundSystem.instance.bounceGrenade, 1, false);
		// The isDone guard stops later bounces from queuing more genExplotion calls during the
		// 0.72 second fuse.
		if( isDone == false ){
			Invoke("genExplotion", 0.72f);
			isDone = true;
		}
	}

	// Use this for initialization
	void Start ()	{	
	}
	
	// Update is called once per frame
	void Update ()	{	
	}
}
