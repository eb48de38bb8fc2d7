/*
 * Runs a second helper attack on the same GameVars flags as MiriamFireball. attackNow guards,
 * marks attacking, slows the ground, starts a seconds counter and drops a rope object. barilBato
 * at 2.2 s swaps the rope for the firing sprites and alerts and pushes enemies. stopBato at 15 s
 * pulls out unless four or more enemies remain, retrying every 0.33 s, and throws three grenades
 * on exit. resetBato cancels an attack in progress.
 */
using UnityEngine;

public class ronaldBato : MonoBehaviour {

	public static ronaldBato instance;
	public Animator armSprite;
	public Animator bodySprite;
	public GameObject lubed;

	public GameObject BATO_GAMEOBJECT;
	public GameObject grenadePnt;
	public MiriamFireball miriamFireBall;
	
	public int sec;
	public bool batoIsAttacking;
	bool isDone;

	// Use this for initialization
	void Start () 
	{
	
		// The instance is set in Start rather than Awake, so it is null during other objects'
		// Awake.
		instance = FindObjectOfType(typeof(ronaldBato)) as ronaldBato;
	}

	public void attackNow()
	{
		if(GameVars.instance.HELP_CALL_IS_ATTACKING || Manager.instance.CAYATANO_IS_ON)
		{
			return;
		}

        if (GameVars.instance.duterte.isDead)
        {
            return;
        }
        Invoke("playBatoLineVoice", 0.4f);
        isDone = false;
		Manager.instance.buttonBatoDelarosa.SetActive(false);
		SecurePrefs.SetInt("batoUsed" + GameVars.instance.saveFileName, 0);
		GameVars.instance.HELP_CALL_IS_ATTACKING = true;
		GameVars.instance.groundSpeed = 0.0005f;
		GameVars.instance.duterte.playStandingIdleAnim();
		// sec counts whole seconds since the attack began, through addSec.
		sec = 0;
		downRope();
		CancelInvoke("addSec");
		InvokeRepeating("addSec", 1f, 1f);
		GameVars.instance.katataposLngNgHelpCall = false;
	}

	public void katatapusLngFalse()
	{
		GameVars.instance.katataposLngNgHelpCall = false;
	}

	void playBatoLineVoice()
	{
		SoundSystem.instance.playBatoVoice();
	}

	void addSec()
	{
		sec ++;
	}

	public void downRope()
	{
		bodySprite.gameObject.SetActive(false);
		armSprite.gameObject.SetActive(false);
		lubed.SetActive(true);
		// The rope starts at local y 15 and tweens to 5.5 over 1.2 s after a 1 s delay. The tween
		// is named "bato" so resetBato can stop it.
		lorravelTools.setGameObjectY(lubed, 15f, true);
		lorravelTools.tweenPosition(lubed, 1.2f, lubed.transform.localPosition.x, 5.5f, 1f, "circ", true, true, "bato");
		Invoke("barilBato", 2.2f);
		Invoke("stopBato", 15);
		print("BATOOOOOOOOOOO " + lubed.transform.localPosition.y);
	}

	public void unDone()
	{
		isDone = false;
		stopBato();
	}

	public void stopBato()
	{
		// Calls before barilBato has set batoIsAttacking do nothing.
		if(batoIsAttacking == false)
		{
			return;
		}

		// isDone keeps only one retry pending. unDone clears it and calls stopBato again, so the
		// check repeats every 0.33 s until fewer than four enemies remain.
		if(GameVars.instance.enemyCount >= 4)
		{
			if(!isDone)
			{
				Invoke("unDone", 0.33f);
				isDone = true;
			}
			return;
		}
		batoIsAttacking = false;
		bodySprite.gameObject.SetActive(false);
		armSprite.gameObject.SetActive(false);
		lubed.SetActive(true);
		// The rope is pulled up to local y 23.
		lorravelTools.tweenPosition(lubed, 0.55f, lubed.transform.localPosition.x, 23f, 0.33f, "expo", false, true, "bato");
		GameVars.instance.HELP_CALL_IS_ATTACKING = false;
		CancelInvoke("addSec");
		SoundSystem.instance.playAudioClip(SoundSystem.instance.batoBringItOn);
		GameVars.instance.katataposLngNgHelpCall = true;
		Invoke("katatapusLngFalse", 7.7f);
		// Three grenades are thrown at 0.5, 0.75 and 0.8 s.
		Invoke("generateGrenade", 0.5f);
		Invoke("generateGrenade", 0.75f);
		Invoke("generateGrenade", 0.8f);
		if(GameVars.instance.IS_SUPER_SAYAN_3)
		{
			GameVars.instance.duterte.StopRapidWave();
		}

		if(!GameVars.instance.duterte.is_charging_superSayan)
		{
			GameVars.instance.getBackToWalkDuterte();
		}
	}

	public void barilBato()
	{
		lubed.SetActive(false);
		bodySprite.gameObject.SetActive(true);
		armSprite.gameObject.SetActive(true);
		batoIsAttacking = true;
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");


		for(int i=0; i<=enemies.Length-1; i++)
		{
			Enemy enemy = enemies[i].GetComponent<Enemy>();
			if(!GameVars.instance.BIG_BOSS_IS_ON)
            {
                enemy.activateAlertBato();
            }

			// Enemies at x 1.12 or less are pushed right by 0.55 to 0.7.
			if(enemy.transform.position.x <= 1.12f)
            {
                lorravelTools.moveGameObjectX(enemy.gameObject, lorravelTools.randomDecimal(0.55f, 0.7f));
            }
		}
	}

	/// <summary>
	/// Does nothing unless Bato is dropping in or firing. It stops the rope tween and the pending
	/// timers, and hides every part.
	/// </summary>
	public void resetBato()
	{
		if(batoIsAttacking == false && GameVars.instance.HELP_CALL_IS_ATTACKING == false)
		{
			return;
		}

		isDone = false;
		iTween.StopByName("bato");
		CancelInvoke("barilBato");
		CancelInvoke("stopBato");
		CancelInvoke("unDone");
		CancelInvoke("addSec");
		// The rope goes back to y 15 so the next drop starts from the top.
		lorravelTools.setGameObjectY(lubed, 15f, true);
		bodySprite.gameObject.SetActive(false);
		armSprite.gameObject.SetActive(false);
		lubed.SetActive(false);
		iTween.StopByName("bato");
	}

	public void generateGrenade()
	{
		ObjectPool.instance.GetObjectForType("grenade2", true, new Vector2(grenadePnt.transform.position.x, grenadePnt.transform.position.y));
	}


	// Update is called once per frame
	void Update () {
	
	}
}
