/*
 * Drives one pooled enemy through its life: reset on enable, an approach, an alert that turns it
 * into a charge, and death by slicing, explosion, fire, ice or damage, with the big boss variant
 * sharing the same code. OnEnable calls reset, which restores life, speed, flags and visuals, then
 * starts two repeating timers (fire damage and the shooting-state check), and OnDisable cancels
 * them. FixedUpdate moves the object from the flags set by alerts, freezing and attacks, and
 * Update clamps its position, alerts it by distance and returns it to the pool off screen. Trigger
 * hits route into minusLife, gotoAnimationGrenade, gotoAnimationDead, setOnFire or setOnIce. These
 * keep the shared counters in GameVars (enemyCount, adictOnGame, kills) in step with each enemy
 * leaving play.
 */
using UnityEngine;
using UnityEngine.UI;
using GAF;
using GAF.Assets;
using GAF.Events;
using GAF.Core;
using GAF.Movieclips;

public class Enemy : MonoBehaviour {
 
	public Animator mySpriteAnimation;
	Transform myTransform;
	public float speed;
	public float origSpeed;
	public float life;
	public GAFMovieClip bigBossGafAnim;
	public bool isGafAnimation;
	public GameObject sliceCutUpPnt;
	public GameObject sliceCutDownPnt;
	/// <summary>
	/// Full life captured in Awake; for the boss reset recomputes it from BIG_BOSS_LEVEL, and
	/// updateBigBossHealth divides by it.
	/// </summary>
	float origLife;
	public bool noHeadShot;
	public bool isMotorCycle;
	public bool isAttacking;
	public GameObject nagranade;
	public string kindOfEnemy;
	string deadNameAnim;
	string attackNameAnim;
	string walkNameAnim;
	public bool isAdictEnemy;
	bool isKiller;
	public GameObject gulatGmObj;
	public bool isDead;
	Renderer myRender;
	/// <summary>
	/// Per-step value passed to GameVars.globalMoveX; reset picks it at random by level, and
	/// setOnIce zeroes it.
	/// </summary>
	float speedOnTalikod;
	public GameObject fireSelf;
	public GameObject iceSelf;
	public bool isBoss;
	/// <summary>
	/// Counts boss hits so bigbossHitBadge can drop a star every Nth hit; reset clears it.
	/// </summary>
	int bigBossHit;
	public GameObject headPnt;
	string headName;
	public Animator deadHeadAnim;
	public MotorSprite motorSprite;
	public GameObject bossLaughContainer;
	public GameObject bulletXForHit;
	public GameObject bulletXForHitFront;
	bool isGulat;
	/// <summary>
	/// Counts toggleGulat calls so the blinking stops after a few toggles; reset sets it back to 0.
	/// </summary>
	int cnt;
	/// <summary>
	/// Set once the enemy has been alerted so activateAlert and activateAlertBato run only once per
	/// spawn; reset clears it.
	/// </summary>
	bool gatcha;
	/// <summary>
	/// When true, FixedUpdate moves the object by its own speed and stops the retreat drift; set by
	/// sugod, cleared by reset.
	/// </summary>
	public bool sugodMgaKapatid;
	/// <summary>
	/// Set when an explosion, laser or wave has already killed this enemy, so later triggers don't
	/// kill it again.
	/// </summary>
	bool isNaGranadaNa;
	bool isOnFire;
	public bool isOnIce;
	/// <summary>
	/// Set by a fireBall hit; makes setOnFire slow less and minusLifeFire burn 4 per tick near the
	/// left side.
	/// </summary>
	bool lakasFireDamageFireball;
	bool isIdle;


	[System.Serializable]
	public class MotorSprite {
		public SpriteRenderer body;
		public SpriteRenderer wheel1;
		public SpriteRenderer wheel2;
		public SpriteRenderer ice;
	}



	/// <summary>
	/// Picks the three animation clip names and the head prefab name from the object's name, and
	/// the boss flag then overrides the clips. An object whose name matches no case keeps null clip
	/// names.
	/// </summary>
	void Start() {

		myTransform = transform;


		switch (gameObject.name) {
		case "enemyKiller":
			walkNameAnim = "killerWalk";
			deadNameAnim = "killerDead";
			attackNameAnim = "killerAttack";
			isKiller = true;
			headName = "head_killer";
			break;
		case "enemyThief":
			walkNameAnim = "thiefWalk";
			deadNameAnim = "thiefDead";
			attackNameAnim = "thiefAttak";
			headName = "head_thief";
			break;
		case "enemyAdict":
			walkNameAnim = "adictWalk";
			deadNameAnim = "adictDead";
			attackNameAnim = "adictAttack";
			headName = "head_drug";
			break;
		case "enemyMato":
			walkNameAnim = "matobato";
			deadNameAnim = "matobatoDead";
			attackNameAnim = "matobatoAttack";
			headName = "head_mato";
			break;
		case "enemyMotor":
			walkNameAnim = "manMotor";
			deadNameAnim = "motorDead";
			attackNameAnim = "motorAttack";
			headName = "none";
			break;
		}	



		if (isBoss) {
			walkNameAnim = "bigBossWalk";
			deadNameAnim = "bossDead";
			attackNameAnim = "bigBossAttack";
		}

		if (isAdictEnemy) {

			gotoAnimationIdleAdict();

		} else {
			gotoAnimationWalk ();
		}

		// Delayed by 0.1 s so origSpeed copies speed after the setup in reset has run.
		Invoke ("setOrigSpeed", 0.1f);

	}



	void setOrigSpeed() {
		origSpeed = speed;
	}

	/// <summary>
	/// Stops the repeating timers started in reset, checkIfBatoShooting and the delayed alert, so a
	/// pooled object gets no calls while inactive.
	/// </summary>
	public void OnDisable(){
		
		CancelInvoke ("minusLifeFire");
		CancelInvoke ("activateAlert");
		CancelInvoke ("checkIfLessThanXBato");

	}


	/// <summary>
	/// Runs every 0.25 s from reset and does nothing unless isOnFire is set. Per tick it takes 4
	/// for a fireball hit while x is 6.3 or less, 1.5 during a fire drum wave, else 1. For example,
	/// a fireball burn takes 16 life per second.
	/// </summary>
	void minusLifeFire() {

		if (isOnFire == false || gameObject.activeSelf == false || life <= 0 || GameVars.instance.isGameOver) {
			return;
		}
		if (lakasFireDamageFireball && gameObject.transform.position.x <= 6.3f) {
			life -= 4;
		} else if (GameVars.instance.isFireDrumWave) {
			life -= 1.5f;
		} else {
			life -= 1;
		}

		// A burning motorcycle explodes; other enemies play their death unless caught mid-attack.
		if (life <= 0) {
			if (isMotorCycle) {
				gotoAnimationGrenade();
				generateExplotionForMotorDead();
			} else {
				if (isAttacking == false) {
					gotoAnimationDead(false);
				}
			}
		}

		if (isBoss) {
			
			updateBigBossHealth();
		}
	}

	/// <summary>
	/// Each regular enemy takes the next sorting order from GameVars when it awakes, so later
	/// spawns draw on top of earlier ones. The motorcycle and the boss keep their own orders.
	/// </summary>
	void Awake() {
		origLife = life;
		origSpeed = speed;


		if ( this.gameObject.name != "enemyMotor" && !isBoss) {
				if(mySpriteAnimation){	
					mySpriteAnimation.GetComponent<SpriteRenderer>().sortingOrder = GameVars.instance.enemySortingOrderCount;
				}
				GameVars.instance.enemySortingOrderCount++;	

		}
	}
		

	/// <summary>
	/// Plays the notice and angry sounds, at random during a help call, and starts the 0.15 s blink
	/// of the alert sign.
	/// </summary>
	public void gulatNow() {

		if (isDead || isBoss ) {
			return;
		}
		if (GameVars.instance.HELP_CALL_IS_ATTACKING) {
			if (lorravelTools.randomInt (1, 3) != 1) {
				Invoke ("soundGulat", lorravelTools.randomDecimal (0.12f, 0.33f));
			}
			if (lorravelTools.randomInt (1, 3) !=1 ) {
				Invoke ("angrySound", lorravelTools.randomDecimal (0.55f, 0.77f));
			}


		} else {

			Invoke ("angrySound", 0.77f);
			SoundSystem.instance.playAudioClip (SoundSystem.instance.sound_enemyNotice);


		}

	
		InvokeRepeating ("toggleGulat", 0.15f, 0.15f);


	}


	void soundGulat() {
		SoundSystem.instance.playAudioClip (SoundSystem.instance.sound_enemyNotice);
	}


	public void angrySound(){

		if (isDead) {
			return;
		}

		switch (gameObject.name) {
		case "enemyKiller":
			switch (lorravelTools.randomInt (1, 2)) {
			case 1:
				SoundSystem.instance.playAudioClip (SoundSystem.instance.sound_killerAngry);
				break;
			case 2: 
				SoundSystem.instance.playAudioClip (SoundSystem.instance.sound_killerAngry2);
				break;
			}
			break;
		case "enemyThief":
			switch (lorravelTools.randomInt (1, 3)) {
			case 1:
				SoundSystem.instance.playAudioClip (SoundSystem.instance.sound_thiefAngry);
				break;
			case 2: 
				SoundSystem.instance.playAudioClip (SoundSystem.instance.sound_thiefAngry2);
				break;
			}
			break;
		case "enemyAdict":
			switch (lorravelTools.randomInt (1, 3)) {
			case 1:
				SoundSystem.instance.playAudioClip (SoundSystem.instance.sound_adictAngry);
				break;
			case 2: 
				SoundSystem.instance.playAudioClip (SoundSystem.instance.sound_adictAngry2);
				break;
			}
			break;
		}



	}

	/// <summary>
	/// Flips the alert sign on each call. After a reset cnt starts at 0, so the sign toggles six
	/// times (on, off, on, off, on, off) over about 0.9 s before the timer is cancelled. A dead
	/// enemy hides the sign at once.
	/// </summary>
	public void toggleGulat() {

		if (isDead) {
			gulatGmObj.SetActive (false);
			return;
		}
		


		if (isGulat) {
			gulatGmObj.SetActive (false);
			isGulat = false;
		} else {
			gulatGmObj.SetActive (true);
			isGulat = true;
		}

		if (cnt >= 5) {
			cnt = 0;
			CancelInvoke ("toggleGulat");
		}

		cnt++;


	}




	void OnEnable() {

	
		reset ();
		checkIfBatoShooting ();
	}

	/// <summary>
	/// While paused no polling starts; it begins at the next call.
	/// </summary>
	public void checkIfBatoShooting() {

		if (Manager.instance.gameIsPaused) {
			return;
		}


		InvokeRepeating ("checkIfLessThanXBato", 0.25f, 0.25f);

	}


	/// <summary>
	/// Polls every 0.25 s. While the shooter attacks, it alerts this enemy and pushes a living,
	/// unfrozen regular enemy at x 1.12 or less back by a random 0.77 to 1.2.
	/// </summary>
	void checkIfLessThanXBato() {

		if (ronaldBato.instance.batoIsAttacking) {
			activateAlertBato ();

			if (transform.position.x <= 1.12f) {
				if (!isBoss) {
					if (!GameVars.instance.duterte.isDead) {
						if (!isOnIce) {
							lorravelTools.moveGameObjectX (this.gameObject, lorravelTools.randomDecimal (0.77f, 1.2f));
						}
		
					}
				}
			}
		}
	}


	public void activateAlertBato() {
		if (isOnIce) {
			return;
		}
		if (isBoss) {
			return;
		}

		if (gatcha) {
			return;
		}


		// An enemy still far right at x 11 or more is moved to a random x between 11 and 15.5 so
		// it enters view.
		if (this.gameObject.transform.position.x >= 11f) {
			lorravelTools.setGameObjectX (this.gameObject, lorravelTools.randomDecimal (11f, 15.5f));
		}



		// The charge begins 0.77 s after the alert, which gives the blink and sounds time to play
		// first.
		Invoke ("sugod", 0.77f);
		gulatNow ();
		gatcha = true;
	}

	/// <summary>
	/// Spawns the flying head prefab at headPnt and rolls independent chances for extra bossStar
	/// drops. Drops at 200 and 330 meters or more are rolled in addition to the base roll, so far
	/// runs can drop up to four stars.
	/// </summary>
	public void genHeadShot() {

		if (noHeadShot) {
			return;
		}

	ObjectPool.instance.GetObjectForType (headName, true, 
		new Vector2 (headPnt.transform.position.x, 
			headPnt.transform.position.y)); 

		SoundSystem.instance.playAudioClip (SoundSystem.instance.soundHeadshot);

		if (lorravelTools.randomInt (1, 18) == 1) {
			ObjectPool.instance.GetObjectForType ("bossStar", true, 
				new Vector2 (headPnt.transform.position.x, 
					headPnt.transform.position.y));

			if (lorravelTools.randomInt (1, 10) == 1) {
				ObjectPool.instance.GetObjectForType ("bossStar", true, 
					new Vector2 (headPnt.transform.position.x, 
						headPnt.transform.position.y));

			}

		}


		if (GameVars.instance.meters >= 200 && lorravelTools.randomInt(1, 9) == 1) {
			ObjectPool.instance.GetObjectForType ("bossStar", true, 
				new Vector2 (headPnt.transform.position.x, 
					headPnt.transform.position.y));
		}
		if (GameVars.instance.meters >= 330 && lorravelTools.randomInt(1, 7) == 1) {
			ObjectPool.instance.GetObjectForType ("bossStar", true, 
				new Vector2 (headPnt.transform.position.x, 
					headPnt.transform.position.y));
		}

	}

	/// <summary>
	/// The boss only walks by its own speed and skips everything below.
	/// </summary>
	void FixedUpdate() {

		if (isBoss && !isDead && !isAttacking) {

			lorravelTools.moveGameObjectX (this.gameObject, speed);
			return;
		}



		// While the ground is stopped, the boss is on or a help call is active, a regular enemy
		// that has not charged drifts by a tenth of speedOnTalikod, made positive. For example,
		// -0.2 gives +0.02 per step.
		if ( GameVars.instance.stopGroundSpeed && !isAdictEnemy && !sugodMgaKapatid && !isDead || (
			GameVars.instance.BIG_BOSS_IS_ON && !isAdictEnemy && !sugodMgaKapatid && !isDead) || (
				GameVars.instance.HELP_CALL_IS_ATTACKING && !isAdictEnemy && !sugodMgaKapatid && !isDead) ) {

			lorravelTools.moveGameObjectX (this.gameObject, Mathf.Abs(speedOnTalikod * 0.10f));
		
		}
		if (sugodMgaKapatid && !isDead && !isAttacking) {

			lorravelTools.moveGameObjectX (this.gameObject, speed);
		}

		// Only while the ground scrolls and the enemy isn't attacking does it move with the world.
		// A frozen enemy uses a fixed -0.33 because setOnIce zeroed speedOnTalikod.
		if (GameVars.instance.stopGroundSpeed || isAttacking) {
			return;
		}

		if (isOnIce) {
			GameVars.instance.globalMoveX (myTransform, -0.33f);
		} else {
			GameVars.instance.globalMoveX (myTransform, speedOnTalikod);
		}

	}

	/// <summary>
	/// The cap at 15 is applied first, and then the tighter cap below: 12 from 300 meters, else 14.
	/// </summary>
	void Update () {
		if (myTransform.position.x >= 15f) {
			lorravelTools.setTransformX (myTransform, 15f);
		}


		// Alerts this enemy once it comes within 5.6 units of the object held in
		// GameVars.instance.duterte.
		if (gatcha == false) {
			float distance = Vector3.Distance (GameVars.instance.duterte.gameObject.transform.position, this.gameObject.transform.position);
			if (distance <= 5.6f) {
			
				activateAlert ();
			}
		}

		if (isBoss && life <= 50) {

			Manager.instance.bigBossSettings.healthBarFill.color = Color.red;
		}

		// At x -11 or less the enemy has left view and goes back to the pool.
		if (myTransform.position.x <= -11f) {
			ObjectPool.instance.PoolObject (this.gameObject);
		}

		if (GameVars.instance.meters >= 300) {
			if ( myTransform.position.x >= 12f) {
				lorravelTools.setTransformX (myTransform, 12f);
			}			
		} else {
			if (myTransform.position.x >= 14f) {
				lorravelTools.setTransformX (myTransform, 14f);
			}
		}




	}


	/// <summary>
	/// Like activateAlertBato, but it clamps x to 11 to 14 and delays the alert: 1.2 to 1.75 s for
	/// a motorcycle, up to 0.33 s for others.
	/// </summary>
	public void activateAlertForDelayFireJutsu() {

		if (this.gameObject.transform.position.x >= 11f) {
			lorravelTools.setGameObjectX (this.gameObject, lorravelTools.randomDecimal (11f, 14f));
		}

		if (isMotorCycle) {
			Invoke ("activateAlert", lorravelTools.randomDecimal (1.2f, 1.75f));
		} else {
			Invoke ("activateAlert", lorravelTools.randomDecimal (0.0f, .33f));
		}
}

	public void activateAlert() {
		if (isOnIce) {
			return;
		}
		if (isBoss) {
			return;
		}

		if (gatcha) {
			return;
		}

		if (isDead) {
			return;
		}


		// A motorcycle also plays its engine sound 0.15 s later, unless it dies before then.
		Invoke ("sugod", 0.77f);
		gulatNow ();
		gatcha = true;

		if (isMotorCycle) {
			Invoke ("playMotorCycleSound", 0.15f);
		}
	}

	void playMotorCycleSound() {

		if (isDead) {
			return;
		}


		SoundSystem.instance.playAudioClip (SoundSystem.instance.motorCycle);
	}
		
	/// <summary>
	/// Spawns the upper half from the shared enemySliceUp prefab, passing this object's name, and
	/// the lower half from a prefab named after this object plus SliceDown. There is a one-in-a-few
	/// chance of a delayed death voice.
	/// </summary>
	public void SLICE_SELF() {

		ObjectPool.instance.GetObjectForType ("enemySliceUp", true,
			new Vector2 (sliceCutUpPnt.transform.position.x,
				sliceCutUpPnt.transform.position.y), 1, false,
			true, this.gameObject.name);

		ObjectPool.instance.GetObjectForType (this.gameObject.name + "SliceDown", true,
			new Vector2 (sliceCutDownPnt.transform.position.x,
				sliceCutDownPnt.transform.position.y));

		if (lorravelTools.randomInt (1, 5) == 1) {
			Invoke ("playDeathSoundOnVoice", lorravelTools.randomDecimal (0.12f, 0.2f));
		}
	}

	public void playDeathSoundOnVoice() {
		if (!isKiller) {
			SoundSystem.instance.playSoundDie ();
		} else {
			SoundSystem.instance.playAudioClip (SoundSystem.instance.sound_killerDead);
		}
	}

	/// <summary>
	/// Turns the enemy to face the other way by negating its x scale and switches FixedUpdate to
	/// move it by speed. reset restores the positive scale.
	/// </summary>
	void sugod() {


		if (isDead || isOnIce) {
			return;
		}

		float scale = this.gameObject.transform.localScale.x;
	
		lorravelTools.setScaleX (this.gameObject, scale * -1);

		sugodMgaKapatid = true;
		gotoAnimationWalk ();

	}

	/// <summary>
	/// Each check below is independent, so one collider can match several. Slicing, explosions,
	/// waves, lasers, fire and ice each have their own guards.
	/// </summary>
	void OnTriggerEnter2D(Collider2D myCollider) {
		if (myCollider.gameObject.name == "Duterte" && isOnIce == false) {
			gotoAnimationAttack ();
		}

		if (myCollider.gameObject.tag == "sliceCollider" && !isDead && isOnIce == false && !isNaGranadaNa) {

			// Regular enemies are counted out and pooled at once. The activeSelf check keeps a
			// second slice trigger in the same frame from decrementing the counters twice.
			if (!isBoss && !isMotorCycle) {


				//GOT SLICED OR CUT!
				if (gameObject.activeSelf) {
					GameVars.instance.enemyCount--;
					if (isAdictEnemy) {
						GameVars.instance.adictOnGame--;
					}
					if (isKiller) {
						GameVars.instance.killerIsAlive = false;
					}

					GameVars.instance.kills++;

					SLICE_SELF ();

					ObjectPool.instance.PoolObject (this.gameObject);
				}

			}


			if (isMotorCycle) {
				gotoAnimationGrenade ();	
				generateExplotionForMotorDead ();
			}

			if (isBoss) {
				// A slice takes 400 from the boss; life is clamped to 0 before the death runs.
				life -= 400;
				updateBigBossHealth ();
				if (life <= 0) {
					life = 0;
					gotoAnimationDead (false);
				}
			}
		}




		// Explosions only count while x is under 14, which keeps enemies that are still off screen
		// unharmed.
		if (myTransform.position.x < 14f) {
			if (myCollider.gameObject.name == "explotion" || myCollider.gameObject.name == "bigExplotion") {

				if (!isNaGranadaNa && !isBoss) {
					isNaGranadaNa = true;
					gotoAnimationGrenade ();
				}
			}
		}

		if (myTransform.position.x < 14f) {
			if (myCollider.gameObject.name == "rapidWave") {

				if (!isNaGranadaNa && !isBoss) {
					isNaGranadaNa = true;
					gotoAnimationGrenade ();	
					generateExplotionForMotorDead ();

					// The wave is returned to the pool so it is used up on the first enemy it
					// kills.
					if (myCollider.gameObject.activeSelf) {
						ObjectPool.instance.PoolObject (myCollider.gameObject);
					}
					VibrateGameObj.instance.VibrateForASecond (1f);
				}
			}
		}


		if (myCollider.gameObject.name == "rapidWave") {

			if (isBoss) {
				minusLife (myCollider.gameObject);

				if (myCollider.gameObject.activeSelf) {
					ObjectPool.instance.PoolObject (myCollider.gameObject);
				}

			}

		}




		if (myCollider.gameObject.tag == "laser" && !isNaGranadaNa) {

			if (myTransform.position.x < 10.55f) {
				if (isBoss) {
					minusLife (myCollider.gameObject);
				} else {
					isNaGranadaNa = true;
					gotoAnimationGrenade ();
				}
			}
		}

		if (myCollider.gameObject.tag == "kameHameWave" && !isNaGranadaNa) {
			
			if (myTransform.position.x < 10.55f) {
				if (isBoss) {
					minusLife (myCollider.gameObject);
				} else {
					isNaGranadaNa = true;
					gotoAnimationGrenade ();
				}

			}
		}




	

		// For explosions the enemy itself is passed as the hit point, so minusLife reads this
		// object's tag and picks damage from the explosion flags.
		if (myCollider.gameObject.name == "explotion" && isBoss) {
			minusLife (this.gameObject, false, true);
			bigbossHitBadge ();
		}


		if (myCollider.gameObject.name == "bigExplotion" && isBoss) {
			minusLife (this.gameObject, false, true, true);
			bigbossHitBadge ();
		}




		if (myCollider.gameObject.tag == "fireWave" && !isOnFire && !isDead) {
			setOnFire ();
			bigbossHitBadge ();
		}
		if (myCollider.gameObject.tag == "fireBall" && !isOnFire) {
			lakasFireDamageFireball = true;
			setOnFire ();
			bigbossHitBadge ();
		}

		if (myCollider.gameObject.name == "iceWave" && !isOnIce) {
			setOnIce ();
			bigbossHitBadge ();
		}

	}

	/// <summary>
	/// Drops one bossStar every 17th boss hit up to 250 meters and every 10th after. For example,
	/// at 200 meters stars come on hits 17, 34 and 51.
	/// </summary>
	public void bigbossHitBadge() {
		if (!isBoss) {
			return;
		}
		bigBossHit++;

		int hitsPerStar;
		if (GameVars.instance.meters <= 250) {
			hitsPerStar = 17;
		} else {
			hitsPerStar = 10;
		}
	
		if (bigBossHit % hitsPerStar == 0) {
			ObjectPool.instance.GetObjectForType("bossStar", true, 
				new Vector2(this.gameObject.transform.position.x, this.gameObject.transform.position.y));

		}
	}

	/// <summary>
	/// Slows a regular enemy: a fireball keeps 55% of speed and a fire wave only 5.5%. For example,
	/// -0.058 becomes -0.0319 or -0.00319. Setting isOnFire lets minusLifeFire start burning on its
	/// next tick.
	/// </summary>
	public void setOnFire() {
		fireSelf.SetActive (true);

		if (!isBoss) {
			if (lakasFireDamageFireball) {
				speed = speed * 0.55f;
			} else {
				speed = speed * 0.055f;
			}
		}

		if (isBoss) {
			GameVars.instance.BIG_BOSS_ON_FIRE = true;
		}

		SoundSystem.instance.playFireWave ();
		if (!gatcha) {
			activateAlert ();
		}
		isOnFire = true;
	}

	public void setOnIce() {

		// Fire wins over ice: a burning enemy isn't frozen, and a burning boss just takes weapon
		// damage.
		if (isOnFire) {
			if (isBoss) {
				minusLife (this.gameObject);
			}
			return;
		}

		if (isOnIce && GameVars.instance.isIceGun && isBoss) {
			minusLife (this.gameObject);
			return;
		}

		if (isOnIce) {
			return;
		}

		// Pauses whichever animation the enemy uses, stops all movement and turns off colliders so
		// no other hit reaches it.
		if (!isGafAnimation) {
			mySpriteAnimation.enabled = false;
		} else {
			bigBossGafAnim.pause ();
		}


		iceSelf.SetActive (true);
		speed = 0f;
		speedOnTalikod = 0f;
		isOnIce = true;

		lorravelTools.disableEnableColliders2D (false, this.gameObject);

		// A frozen regular enemy leaves the live counts and counts as a kill but stays in the
		// scene. Only the boss is unfrozen later by a timer.
		if (!isBoss) {
			GameVars.instance.enemyCount--;
			if (isAdictEnemy) {
				GameVars.instance.adictOnGame--;
			}
		}


		// Lowers the motorcycle's sprites to orders 5 and 6 while frozen; unIce and reset restore
		// 12, 11, 10, 10 and 15.
		if (isMotorCycle) {
			mySpriteAnimation.GetComponent<SpriteRenderer> ().sortingOrder = 5;
			motorSprite.body.sortingOrder = 5;
			motorSprite.wheel1.sortingOrder = 5;
			motorSprite.wheel2.sortingOrder = 5;
			motorSprite.ice.sortingOrder = 6;
		}
		SoundSystem.instance.playAudioClip (SoundSystem.instance.setOnIce);
		// The boss takes damage and gets its colliders back so it can still be hit while frozen,
		// then thaws after 20 s with the ice gun or 3.3 s otherwise.
		if (isBoss) {
			minusLife (this.gameObject);
			lorravelTools.disableEnableColliders2D (true, this.gameObject);
			if (GameVars.instance.isIceGun) {
				Invoke ("unIce", 20f);
			} else {
				Invoke ("unIce", 3.3f);				
			}

		} else {
			GameVars.instance.kills++;
		}


	}

	/// <summary>
	/// Undoes setOnIce: shows the sprite animation again, turns colliders on and restores speed
	/// from origSpeed. speedOnTalikod stays 0 until the next reset.
	/// </summary>
	public void unIce() {
		iceSelf.SetActive (false);
		if (!isGafAnimation) {
			mySpriteAnimation.enabled = true;
		}

		lorravelTools.disableEnableColliders2D (true, this.gameObject);
		speed = origSpeed;
		isOnIce = false;
		if (!isGafAnimation && !isMotorCycle) {

		} else {
			bigBossGafAnim.play ();
		}
		if (isMotorCycle) {
			mySpriteAnimation.GetComponent<SpriteRenderer> ().sortingOrder = 12;
			motorSprite.body.sortingOrder = 11;
			motorSprite.wheel1.sortingOrder = 10;
			motorSprite.wheel2.sortingOrder = 10;
			motorSprite.ice.sortingOrder = 15;
		}



	}




	void setScaleForBoss() {
		lorravelTools.setScaleXY (bigBossGafAnim.gameObject, 1.08f, 1.08f);
	}

	/// <summary>
	/// Called from OnEnable each time the pool reuses this object; it must leave every flag as for
	/// a new spawn. It also adds this enemy back to enemyCount and adictOnGame.
	/// </summary>
	public void reset () {

		isAttacking = false;

		if (isBoss) {
			// Boss life grows with level: level 1 gives 100 + 25 = 125, and level 3 gives 300 - 25
			// = 275.
			origLife = 100 * GameVars.instance.BIG_BOSS_LEVEL;

			if (GameVars.instance.BIG_BOSS_LEVEL == 1) {
				origLife += 25;
			} else {
				origLife -= 25;
			}


		
			GameVars.instance.BIG_BOSS_ON_FIRE = false;
		}
	

		// Walk speed is chosen by object name. Players with overAllBigBossBest of 1 or less get
		// the slower values. The thresholds for the adict are checked in order, so the last match
		// wins: 100 meters gives -0.054, 150 gives -0.058, 200 gives -0.06, and 800 gives -0.063.
		if (GameVars.instance.overAllBigBossBest <= 1) {
			if (this.gameObject.name == "enemyAdict") {
				origSpeed = -0.0459f;
			}
		

			if (this.gameObject.name == "enemyKiller") {
				origSpeed = -0.05355f;
			}

			if (this.gameObject.name == "enemyThief") {
				origSpeed = -0.049300f;
			}
		} else {
			
			if (this.gameObject.name == "enemyKiller") {
				origSpeed = -0.063f;
			}

			if (this.gameObject.name == "enemyThief") {
				origSpeed = -0.058f;
			}

			if (this.gameObject.name == "enemyAdict") {
				if (GameVars.instance.meters <= 100) {
					origSpeed = -0.054f;
				} 

				if (GameVars.instance.meters > 100) {
					origSpeed = -0.058f;
				} 

				if (GameVars.instance.meters >= 155) {
					origSpeed = -0.06f;
				}

				if (GameVars.instance.meters >= 777) {
					origSpeed = -0.063f;
				} 

			}

		}




		life = origLife;
		speed = origSpeed;
		lakasFireDamageFireball = false;

		isDead = false;
		if (isAdictEnemy) {
			gotoAnimationIdleAdict();
		} else {
			gotoAnimationWalk ();

		}

		if (!noHeadShot) {
			deadHeadAnim.gameObject.SetActive (false);
		}


		bigBossHit = 0;

		// The drift speed is random, and each later check overrides the earlier one. For example,
		// a motorcycle always gets -0.233 to -0.33, whatever the level.
		if (!isBoss) {
			speedOnTalikod = lorravelTools.randomDecimal (-0.15f, -0.25f);

			if (GameVars.instance.BIG_BOSS_LEVEL >= 3) {
				speedOnTalikod = lorravelTools.randomDecimal (-0.17f, -0.30f);
	

			}
			if (GameVars.instance.BIG_BOSS_LEVEL >= 10) {
				speedOnTalikod = lorravelTools.randomDecimal (-0.233f, -0.30f);

			}

			if (isMotorCycle) {
				speedOnTalikod = lorravelTools.randomDecimal (-0.233f, -0.33f);
			}
		}

		if (isAdictEnemy) {
			speedOnTalikod = -0.33f;
		}

	

		CancelInvoke ("toggleGulat");	
		isOnFire = false;

		isOnIce = false;


		if(!isGafAnimation) {
			mySpriteAnimation.enabled = true;
		}



		lorravelTools.disableEnableColliders2D (true, this.gameObject);

		// The boss is placed at x 12 and tweened in. Regular enemies start at a random x of 12 to
		// 18, past the right edge.
		if (isBoss) {
			lorravelTools.setGameObjectX (gameObject, 12);

			lorravelTools.tweenPosition (this.gameObject, 3.3f, 5.5f, -1.45f, 1f, "circ", true,false, "none");

			lorravelTools.setScaleXY (this.gameObject, 1f, 1f);
			if (GameVars.instance.notOnMainMenu) {
				bossLaughContainer.SetActive (true);
			}
		} else {

			lorravelTools.setGameObjectX (this.gameObject, lorravelTools.randomDecimal (12f, 18f));


		}

		cnt = 0;
		isGulat = false;
		nagranade.SetActive (false);
		if (!isGafAnimation) {
			mySpriteAnimation.gameObject.SetActive (true);
		}

		if (isMotorCycle) {
			mySpriteAnimation.gameObject.transform.parent.gameObject.SetActive (true);
		}

		isNaGranadaNa = false;
		gatcha = false;
		sugodMgaKapatid = false;
		isIdle = false;

		lorravelTools.setScaleX (this.gameObject, Mathf.Abs( this.gameObject.transform.localScale.x ));
		if (!isBoss) {
			GameVars.instance.enemyCount++;
		}

		if (isAdictEnemy) {
			GameVars.instance.adictOnGame++;
		}

		if (isMotorCycle) {
			mySpriteAnimation.GetComponent<SpriteRenderer> ().sortingOrder = 12;
			motorSprite.body.sortingOrder = 11;
			motorSprite.wheel1.sortingOrder = 10;
			motorSprite.wheel2.sortingOrder = 10;
			motorSprite.ice.sortingOrder = 15;
		}

		gulatGmObj.SetActive (false);

		fireSelf.SetActive (false);
		iceSelf.SetActive (false);
		nagranade.SetActive (false);
		if (deadHeadAnim) {
			deadHeadAnim.gameObject.SetActive (false);
		}
		// Restarts the fire tick that OnDisable cancelled; it only does damage once isOnFire is
		// set.
		InvokeRepeating ("minusLifeFire", 0.25f, 0.25f);

	}



	void doubleResetObjBug() {
		fireSelf.SetActive (false);
		iceSelf.SetActive (false);
		nagranade.SetActive (false);
		if (deadHeadAnim) {
			deadHeadAnim.gameObject.SetActive (false);
		}

	}

	void checkForBug() {

		print ("----ENEMY NAME-------" + name);

	print ("isOnFire:" + isOnFire.ToString());
	print ("isOnIce:" + isOnIce.ToString());
	print (" iceSelf.activeSelf " + iceSelf.activeSelf);
		print (" fireSelf.activeSelf " + fireSelf.activeSelf);

		print ("--------------------------");

	}

	/// <summary>
	/// The explosion is spawned 0.5 left and 2.5 below the enemy's position.
	/// </summary>
	public void generateExplotionForMotorDead() {
		SoundSystem.instance.playAudioClip (SoundSystem.instance.explotion);
		ObjectPool.instance.GetObjectForType("explotion2", true, new Vector2(myTransform.position.x - 0.5f, myTransform.position.y - 2.5f));
	}

	/// <summary>
	/// The boss is deactivated and flagged as off the scene instead of pooled; other enemies return
	/// to the pool.
	/// </summary>
	public void poolMe() {
		if (isBoss) {
			GameVars.instance.bigBossNotOnScene = true;
			this.gameObject.SetActive (false);
		} else {
			ObjectPool.instance.PoolObject (this.gameObject);
		}

	}

	/// <summary>
	/// Picks one damage source in order: shooter bullet, laser tag, rapidWave tag, explosion, then
	/// the current weapon damage. Shooter bullets take 6 within x 5.55, 8 from a motorcycle further
	/// out, else 1. A big explosion does four times the damage of shop gun 2.
	/// </summary>
	public void minusLife(GameObject bulletPnt, bool isBatoBullet = false, bool isExplotion = false, bool isBigExplotion = false, bool forMotorcycleHit = false) {

		if (isDead) {
			return;
		}

		bool laserHit = false;
		if (bulletPnt.gameObject.tag == "laser") {
			laserHit = true;
		}
	


		if (isBatoBullet) {
			if (!isBoss) {
				if (this.gameObject.transform.position.x <= 5.55f) {
					life -= 6;
				
				} else if (isMotorCycle) {
					life -= 8;
				} else {
					life--;	
				}
			} else {
				life -= 6;
			}

		} else if (laserHit) {
			life -= 25;
			print ("LASER MINUS LIFE");
		} else if (bulletPnt.gameObject.tag == "rapidWave") {
			life -= 75;
		} else if (isExplotion) {
			if (isBigExplotion) {
				life -= ShopManager.instance.guns [2].damage * 4;
			} else {
				life -= ShopManager.instance.guns [2].damage;
			}
		} else {
			life -= GameVars.instance.weaponDamage;
		}







		// While the boss is on, any hit kills a regular enemy outright.
		if (GameVars.instance.BIG_BOSS_IS_ON && !isBoss) {
			life = 0;
		}

		if (gatcha == false) {
			activateAlert ();
		}

		if (!isAttacking) {
			if (sugodMgaKapatid) {
				lorravelTools.moveGameObjectX (this.gameObject, lorravelTools.randomDecimal (0.12f, 0.33f));	
			}
		}

		SoundSystem.instance.playRandomHit ();

		if (forMotorcycleHit) {
			life = 0;
		}

		if (life <= 0) {
			if (!isBoss) {
				if (isMotorCycle) {
					gotoAnimationGrenade ();	
					generateExplotionForMotorDead ();
				} else {
					// A kill with the hit point at y -1.12 or higher has a random chance to be a
					// headshot, unless the hit was a laser.
					if (bulletPnt.transform.position.y >= -1.12f && lorravelTools.randomInt(1, 3) == 1 && !laserHit) {
						genHeadShot();
						gotoAnimationDead (true);
					} else {
						gotoAnimationDead (false);
					}
				}
			} else {
				// A frozen boss is thawed first so its animation can resume before it plays its
				// death.
				if (isOnIce) {
					unIce ();
				}

				gotoAnimationDead (false);
			}
		}
		bigbossHitBadge ();

		// A dead enemy skips the hit flash; a living one turns red for 0.072 s until resetColor.
		if (isDead) {
			return;
		}

		if (!isGafAnimation) {
			mySpriteAnimation.GetComponent<SpriteRenderer>().color = Color.white;
		}

		if (!isGafAnimation) {
			mySpriteAnimation.GetComponent<SpriteRenderer>().color = Color.red;
		}


		if (isBoss) {
			updateBigBossHealth ();
		}
		Invoke ("resetColor", 0.072f);

	}
	public void updateBigBossHealth() {
		// The bar fill is the share of life left; for example, 62.5 of 125 gives 0.5.
		Manager.instance.bigBossSettings.healthBarFill.fillAmount = life / origLife;

	}

	void resetColor() {
		if (!isGafAnimation) {
			mySpriteAnimation.GetComponent<SpriteRenderer>().color = Color.white;
		}
	}


	void gotoAnimationIdleAdict() {
		isIdle = true;
		mySpriteAnimation.Play("idle");
	}

	/// <summary>
	/// Kills the enemy by swapping its sprite (or the motorcycle's parent object) for the nagranade
	/// object and turning colliders off. It plays no death clip. An enemy already attacking is left
	/// as it is.
	/// </summary>
	void gotoAnimationGrenade() {

		if (isAttacking) {
			return;
		}

		isDead = true;
		GameVars.instance.kills++;
		GameVars.instance.st_naGranada++;
		if (isKiller) {
			GameVars.instance.killerIsAlive = false;
		}

		if (isMotorCycle) {
			GameVars.instance.motorIsAlive = false;
		}


		SoundSystem.instance.playRandomDuterteSound (false);
		nagranade.SetActive (true);
		if (!isGafAnimation) {
			if (isMotorCycle) {
				
				mySpriteAnimation.gameObject.transform.parent.gameObject.SetActive (false);

			} else {
				mySpriteAnimation.gameObject.SetActive (false);
			}
		}

		lorravelTools.disableEnableColliders2D (false, this.gameObject);

		if (!isBoss) {
			GameVars.instance.enemyCount--;
			if (isAdictEnemy) {
				GameVars.instance.adictOnGame--;
			}
		}
	}

	/// <summary>
	/// The isDead guard makes sure the counters are updated only once per death. An enemy killed
	/// mid-attack only adds to kills and returns.
	/// </summary>
	void gotoAnimationDead(bool isHeadShot) {
		if (isDead) {
			return;
		}

		isDead = true;

		if (isAttacking) {
			GameVars.instance.kills++;
			return;
		}



		if (!isBoss) {
			GameVars.instance.enemyCount--;
			if (isAdictEnemy) {
				GameVars.instance.adictOnGame--;
			}
		}


		if (isGafAnimation) {
			bigBossGafAnim.gotoAnimationByName ("dead", false);
		} else {
			mySpriteAnimation.Play (deadNameAnim);
		}



		if (!isHeadShot) {
			if (!noHeadShot) {
				deadHeadAnim.gameObject.SetActive (true);
			}
		}



		// The boss shrinks away, raises BIG_BOSS_LEVEL for its next reset and is removed after
		// 2.55 s. The star count uses the new level L as L + (L + 1) * 3. For example, L = 2 gives
		// 11 stars, spaced 0.5 s apart from 1.2 s to 6.2 s.
		if (isBoss) {
			GameVars.instance.bigBossDead ();


	     	lorravelTools.tweenScale (gameObject, 2.33f, 0, 0, 0, "elastic", false);

			GameVars.instance.BIG_BOSS_LEVEL++;
			Invoke ("poolMe", 2.55f);


			for (int i = 0; i < GameVars.instance.BIG_BOSS_LEVEL + ((GameVars.instance.BIG_BOSS_LEVEL + 1) * 3); i++) {
				Invoke ("genBossStar", 0.5f * (i + 1) + 0.7f);
			}

			bossLaughContainer.SetActive (false);
			SoundSystem.instance.playAudioClip (SoundSystem.instance.bigbossDead);
		}





		GameVars.instance.kills++;
		if (isKiller) {
			GameVars.instance.killerIsAlive = false;
		}
		if (isMotorCycle) {
			GameVars.instance.motorIsAlive = false;
		}

		if (!isKiller) {
			SoundSystem.instance.playSoundDie ();
		} else {
			SoundSystem.instance.playAudioClip (SoundSystem.instance.sound_killerDead); 
		}


		lorravelTools.disableEnableColliders2D (false, this.gameObject);

		if (isAdictEnemy) {
			if (lorravelTools.randomInt (1, 2) == 1) {
				SoundSystem.instance.playRandomDuterteSound (true);
			} else {
				SoundSystem.instance.playRandomDuterteSound (false);
			}
		}else {
			SoundSystem.instance.playRandomDuterteSound (false);
		}


	}

	void genBossStar() {
		ObjectPool.instance.GetObjectForType("bossStar", true, new Vector2(this.gameObject.transform.position.x, this.gameObject.transform.position.y), 1, false);
	}

	void bigBossWalk() {
	}

	void gotoAnimationWalk () {

		if (isDead) {
			return;
		}
		isIdle = false;

		if (isGafAnimation) {
			bigBossGafAnim.gotoAnimationByName ("walk", true);
		} else {
			mySpriteAnimation.Play(walkNameAnim);
		}
	}

	/// <summary>
	/// Setting isAttacking stops FixedUpdate movement and blocks grenade deaths. The switch adds
	/// one to the statistic for this enemy type.
	/// </summary>
	void gotoAnimationAttack () {
		if (isDead) {
			return;
		}


		if (isGafAnimation) {
			bigBossGafAnim.gotoAnimationByName ("attack", false);
		} else {
			mySpriteAnimation.Play(attackNameAnim);
		}

		if (isBoss) {
			SoundSystem.instance.playAudioClip (SoundSystem.instance.soundBigBossEat);
		} else {
			SoundSystem.instance.playAudioClip (SoundSystem.instance.soundAttack);
		}
		isAttacking = true;





		switch (this.gameObject.name) {
		case "enemyKiller":
			GameVars.instance.st_nasaksak++;
			break;
		case "enemyThief":
			GameVars.instance.st_nahaloblaks++;
			break;
		case "enemyAdict":
			GameVars.instance.st_nasuntok++;
			break;
		case "enemyMato":
			GameVars.instance.st_nabato++;
			break;
		case "enemyMotor":
			GameVars.instance.st_nasagasaan++;
			break;
		}



		if (GameVars.instance.duterte.isDead) {
			return;
		}

		// Unless the target is already dead, it is killed now, and the shared ground scroll stops
		// 0.88 s later.
		Invoke("stopGround", 0.88f);
		GameVars.instance.duterte.gotoAnimationDead ();



	}



	void setIsAttacking() {
	}

	/// <summary>
	/// stopGroundSpeed is global, so every enemy's FixedUpdate stops scrolling with the world from
	/// this point.
	/// </summary>
	void stopGround() {
		GameVars.instance.stopGroundSpeed = true;
		GameVars.instance.duterte.mySpriteAnimation.StopPlayback ();
	}
}
