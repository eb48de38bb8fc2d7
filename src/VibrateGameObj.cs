/*
 * VibrateForASecond runs shake every 0.03 seconds, each time offsetting the object by up to 0.1
 * from its saved local position, and schedules stopShake to put it back.
 */
using UnityEngine;

/// <summary>Shakes its object for a while, then puts it back.</summary>
public class VibrateGameObj : MonoBehaviour
{
	public static VibrateGameObj instance;
	Vector3 origPosition;
	bool isShaking;

	void Awake()
	{
		instance = this;
	}

	public void VibrateForASecond(float seconds)
	{
		// A call during a shake keeps the first saved position, so a jittered one is never saved;
		// only the timer restarts.
		if(!isShaking)
			origPosition = transform.localPosition;
		isShaking = true;
		CancelInvoke("stopShake");
		CancelInvoke("shake");
		InvokeRepeating("shake", 0f, 0.03f);
		Invoke("stopShake", seconds);
	}

	void shake()
	{
		transform.localPosition = origPosition + new Vector3(lorravelTools.randomDecimal(-0.1f, 0.1f), lorravelTools.randomDecimal(-0.1f, 0.1f), 0);
	}

	void stopShake()
	{
		CancelInvoke("shake");
		transform.localPosition = origPosition;
		isShaking = false;
	}
}
