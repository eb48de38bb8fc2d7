/*
 * Pooled half-body remains that pop upward with a random push and spin. On enable, the pose,
 * velocity and scale are reset and every sprite is hidden. SetEnemyGameObject then shows one named
 * child sprite, shrinks the object to nothing over 1.75 seconds and returns it to the pool after
 * 3.3 seconds.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class halfBodyPhysics : MonoBehaviour
{

	public GameObject[] sprites;
	Vector2 origScale;
	Rigidbody2D	rigidBody;
	Transform myTransform;

	/// <summary>
	/// The scale is captured once in Awake, before any shrink tween, so each reuse can restore it.
	/// </summary>
	void Awake(){
		origScale.x = this.transform.localScale.x;
		origScale.y = this.transform.localScale.y;
	}

	public void OnEnable (){
		rigidBody = GetComponent<Rigidbody2D>();
		myTransform = this.transform;
		// Rotation and velocity are cleared before new forces are added so a reused object does
		// not keep its old motion.
		transform.rotation = Quaternion.Euler(new Vector2(0, 0));
		rigidBody.velocity = new Vector2(0,0);
		rigidBody.AddForce(Vector2.up * lorravelTools.randomDecimal(720f, 1000f));
		rigidBody.AddForce(Vector2.right * lorravelTools.randomDecimal(-30f, 30f));
		rigidBody.AddTorque(lorravelTools.randomDecimal(-10f,10f)); 

		lorravelTools.setScaleXY(gameObject, origScale.x, origScale.y);

		for( int i=0; i<=sprites.Length-1; i++ ){
			sprites[i].gameObject.SetActive(false);
		}

		// Any return to the pool left over from the previous use is cancelled so it cannot pool
		// the object early.
		CancelInvoke("poolMe");
	}

	public void SetEnemyGameObject( string theName ){
		// The name must match a direct child of this object. Find returns null otherwise, and
		// reading .gameObject then throws.
		GameObject enemySprite = gameObject.transform.Find(theName).gameObject;
		enemySprite.gameObject.SetActive(true);
		lorravelTools.tweenScale(gameObject, 0.77f, 0f, 0f, 1.750f, "expo", false);
		Invoke("poolMe", 3.3f);
	}

	public void OnDisable(){
		// Cancelling on disable keeps a pending poolMe from firing after the object has already
		// gone back to the pool.
		CancelInvoke("poolMe");
	}

	void poolMe(){
		ObjectPool.instance.PoolObject(this.gameObject);
	}

	void Update(){
	}
}
