using UnityEngine;

/// <summary>
/// The stone thrower's arm: each beat of its looping firing clip sends one of his bullets
/// ("bulletHitBato", a bullet with isBatoBullet set) from where the arm is.
/// </summary>
public class batoArm : MonoBehaviour
{
	public void FIRE_BATO_GUN()
	{
		ObjectPool.instance.GetObjectForType("bulletHitBato", true, new Vector2(transform.position.x, transform.position.y));
	}
}
