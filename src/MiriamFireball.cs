/*
 * Runs a timed helper attack as a chain of Invokes. summon checks that no helper is active, marks
 * one as attacking, slows the ground, alerts enemies and starts the chain. At 1 s summonWithSmoke
 * runs; from there the figure appears at +0.33 s, the voice plays at +1 s and buga fires at +1.55
 * s. stopJutsu follows 2.5 s after buga, and katatapusLngFalse runs 6.3 s after that. The
 * HELP_CALL_IS_ATTACKING and katataposLngNgHelpCall flags in GameVars are shared with ronaldBato,
 * which uses the same guard.
 */
using UnityEngine;

public class MiriamFireball : MonoBehaviour {

	public GameObject seal;
	public AudioClip sound;
	public AudioClip milagro;
	public AudioClip smoke;
	public AudioClip fireBallSound;
	public Animator miriam;

	// Use this for initialization
	void Start () 
	{
	}

	public void summon()
	{
		// This guard stops a second helper attack from overlapping a running one.
		if(GameVars.instance.HELP_CALL_IS_ATTACKING || Manager.instance.CAYATANO_IS_ON)
		{
			return;
		}
		// Resets this slot's usage flag in SecurePrefs to 0.
		SecurePrefs.SetInt("miriamUsed" + GameVars.instance.saveFileName, 0);
		Manager.instance.buttonMiriamJutsu.SetActive(false);
		seal.SetActive(true);
		// The seal fades in instantly and grows from scale 0 to 1.9 by 1.55 over 0.33 s.
		lorravelTools.fadeAlpha(seal, 0f, 1f, 0f);
		lorravelTools.setScaleXY(seal, 0f, 0f);
		lorravelTools.tweenScale(seal, 0.33f, 1.9f, 1.55f, 0.12f, "circ", true);
		SoundSystem.instance.playAudioClip(sound);

		tutorial1st.instance.addAddtionalEnemiesForMiriamForTutorial();
		// Enemies are alerted only outside boss fights, and inactive pooled enemies are skipped.
		if(GameVars.instance.BIG_BOSS_IS_ON == false)
		{
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");

            for (int i = 0; i <= enemies.Length - 1; i++)
            {
                if (enemies[i].activeSelf)
                {
                    enemies[i].GetComponent<Enemy>().activateAlertForDelayFireJutsu();
                }
            }
        }
		Invoke("summonWithSmoke", 1f);
		GameVars.instance.HELP_CALL_IS_ATTACKING = true;
		GameVars.instance.groundSpeed = 0.00055f;
		GameVars.instance.duterte.playStandingIdleAnim();
		GameVars.instance.katataposLngNgHelpCall = false;
	}

	public void katatapusLngFalse()
	{
		GameVars.instance.katataposLngNgHelpCall = false;
	}

	void summonWithSmoke()
	{
		SoundSystem.instance.playAudioClip(smoke);
		// Sixteen smoke puffs (i from 0 to 15) are spawned within 0.015 s.
		for(int i=0; i<=15; i++)
		{
			Invoke("genSmk", i*0.001f);
		}
		Invoke("litawMiriam", 0.33f);
		Invoke("buga", 1.55f);
		Invoke("milagroNatoVoice", 1f);
	}

	void milagroNatoVoice()
	{
		SoundSystem.instance.playAudioClip(milagro);
	}

	void litawMiriam()
	{
		miriam.gameObject.transform.parent.gameObject.SetActive(true);
	}

	void buga()
	{
		generateFireBall();
		miriam.Play("miriamFireball");
		SoundSystem.instance.playAudioClip(fireBallSound);
		Invoke("stopJutsu", 2.5f);
	}

	public void stopJutsu()
	{
		// Eleven puffs cover the figure as it vanishes.
		for(int i=0; i<=10; i++)
		{
			Invoke("genSmk", i*0.001f);
		}
		miriam.gameObject.transform.parent.gameObject.SetActive(false);
		SoundSystem.instance.playAudioClip(smoke);
		lorravelTools.fadeAlpha(seal, 1f, 0f, 0f);
		GameVars.instance.HELP_CALL_IS_ATTACKING = false;

		if(GameVars.instance.IS_SUPER_SAYAN_3)
		{
			GameVars.instance.duterte.StopRapidWave();
		}

		// The player goes back to walking only when not charging super mode.
		if(!GameVars.instance.duterte.is_charging_superSayan)
		{
			GameVars.instance.getBackToWalkDuterte();
		}
		
		// The just-finished flag stays true for 6.3 s, then katatapusLngFalse clears it.
		GameVars.instance.katataposLngNgHelpCall = true;
		Invoke("katatapusLngFalse", 6.3f);

	}

	public void generateFireBall()
	{
		// The fireball spawns 0.9 to the right of and 1.33 above this object.
		ObjectPool.instance.GetObjectForType("fireBall", true, new Vector2(transform.position.x + 0.9f, transform.position.y + 1.33f));
	}

	void genSmk()
	{
		// Each puff lands at a random offset around (0.9, 0.55): -1 to 1 in x and -1.72 to 2.33 in
		// y.
		ObjectPool.instance.GetObjectForType("smokeWhite", true, new Vector2(transform.position.x + 0.9f + lorravelTools.randomDecimal(-1f, 1f), transform.position.y + 0.55f + lorravelTools.randomDecimal(-1.72f, 2.33f)));
	}

	void Update ()
	{
	}
}
