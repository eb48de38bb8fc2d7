using UnityEngine;

/// <summary>
/// The laser helper (buttonCayatano): like the stone thrower's attack, it turns on
/// CAYATANO_IS_ON and a trigger tagged "laser" that blasts the enemies it touches, until
/// balikNaCayatano ends it.
/// </summary>
public class CayatanoLaser : MonoBehaviour
{
	public static CayatanoLaser instance;
	public GameObject cayatanoBody;
	public GameObject laser;
	public AudioClip laserSound;

	void Awake()
	{
		instance = this;
	}

	public void attackNow()
	{
		if(GameVars.instance.HELP_CALL_IS_ATTACKING || Manager.instance.CAYATANO_IS_ON || GameVars.instance.duterte.isDead)
			return;
		Manager.instance.buttonCayatano.SetActive(false);
		SecurePrefs.SetInt("cayatanoUsed" + GameVars.instance.saveFileName, 0);
		Manager.instance.CAYATANO_IS_ON = true;
		GameVars.instance.katataposLngNgHelpCall = false;
		cayatanoBody.SetActive(true);
		laser.SetActive(true);
		SoundSystem.instance.playAudioClip(laserSound);
		Invoke("balikNaCayatano", 10f);
	}

	public void balikNaCayatano()
	{
		CancelInvoke("balikNaCayatano");
		if(!Manager.instance.CAYATANO_IS_ON)
			return;
		Manager.instance.CAYATANO_IS_ON = false;
		laser.SetActive(false);
		cayatanoBody.SetActive(false);
		GameVars.instance.katataposLngNgHelpCall = true;
	}
}
