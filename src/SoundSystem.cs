/*
 * Awake publishes the instance and adds an AudioSource for any source left unassigned, so music
 * and effects each have one to play on; Start then loops the main menu music. Effects go through
 * playAudioClip, the clip arrays through playRandom, and stop and mute act on both sources
 * together.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds: one-shot effects and voice lines on one source, and the music (main
/// menu, gameplay, boss, game over) on another.
/// </summary>
public class SoundSystem : MonoBehaviour
{
	public static SoundSystem instance;

	public AudioSource musicSource;
	public AudioSource effectsSource;

	public AudioClip sound_buyShop, sound_punch, explotion, soundHeadshot, soundAttack, soundBigBossEat;
	public AudioClip sound_enemyNotice, sound_killerDead, sound_killerAngry, sound_killerAngry2;
	public AudioClip sound_thiefAngry, sound_thiefAngry2, sound_adictAngry, sound_adictAngry2;
	public AudioClip soundIceBomb, setOnIce, motorCycle, bounceGrenade, bigbossDead, bigBossApear;
	public AudioClip batoMenu1, batoMenu2, batoBringItOn;
	public AudioClip fireWave, hulingMeryXmas, ediMaligayaAko;

	public AudioClip mainMenuMusic, gameplayMusic, bigBossMusic, wreckingballMusic;

	public AudioClip[] duterteSounds;
	public AudioClip[] duterteAdictSounds;
	public AudioClip[] duterteMainMenuSounds;
	public AudioClip[] hitSounds;
	public AudioClip[] dieSounds;
	public AudioClip[] batoVoices;

	public bool nasabiNaAngBUlly;

	void Awake()
	{
		instance = this;
		if(!musicSource)
			musicSource = gameObject.AddComponent<AudioSource>();
		if(!effectsSource)
			effectsSource = gameObject.AddComponent<AudioSource>();
	}

	void Start()
	{
		playMainMenuMusic();
	}

	/// <summary>
	/// A null clip is ignored. A looping clip takes over the effects source's own clip, replacing
	/// any earlier looping one, while a non-looping clip is layered on with PlayOneShot and leaves
	/// it playing.
	/// </summary>
	public void playAudioClip(AudioClip clip, float volume = 1, bool loop = false)
	{
		if(clip == null)
			return;
		if(loop)
		{
			effectsSource.clip = clip;
			effectsSource.volume = volume;
			effectsSource.loop = true;
			effectsSource.Play();
		}
		else
		{
			effectsSource.PlayOneShot(clip, volume);
		}
	}

	/// <summary>
	/// Assigning the clip and calling Play restarts from the beginning, even when the same clip is
	/// already playing.
	/// </summary>
	void playMusic(AudioClip clip)
	{
		musicSource.clip = clip;
		musicSource.loop = true;
		musicSource.Play();
	}

	public void playMainMenuMusic() { playMusic(mainMenuMusic); }
	public void playGameplayMusic() { playMusic(gameplayMusic); }
	public void playBigBossMusic() { playMusic(bigBossMusic); }
	public void playWreckingballMusic() { playMusic(wreckingballMusic); }

	/// <summary>
	/// Stops the music and any looping effect; music stays silent until one of the play…Music
	/// methods runs again.
	/// </summary>
	public void StopAllSounds()
	{
		musicSource.Stop();
		effectsSource.Stop();
	}

	public void muteAll()
	{
		musicSource.mute = true;
		effectsSource.mute = true;
	}

	public void unMuteAll()
	{
		musicSource.mute = false;
		effectsSource.mute = false;
	}

	void playRandom(AudioClip[] clips)
	{
		if(clips == null || clips.Length == 0)
			return;
		// randomInt includes both ends, so the upper bound is Length - 1: with 4 clips it picks an
		// index from 0 to 3.
		playAudioClip(clips[lorravelTools.randomInt(0, clips.Length - 1)]);
	}

	/// <summary>The hero's voice; isAdict picks the lines for an addict.</summary>
	public void playRandomDuterteSound(bool isAdict)
	{
		playRandom(isAdict ? duterteAdictSounds : duterteSounds);
	}

	public void playRandomHit() { playRandom(hitSounds); }
	public void playSoundDie() { playRandom(dieSounds); }
	public void playRandomDuterteMainMenu() { playRandom(duterteMainMenuSounds); }
	public void playBatoVoice() { playRandom(batoVoices); }

	public void playFireWave() { playAudioClip(fireWave); }
	public void playHulingMeryXmas() { playAudioClip(hulingMeryXmas); }
	public void playEdiMaligayaAko() { playAudioClip(ediMaligayaAko); }

	public void reset()
	{
		// Only the flag is cleared; the sources, their clips and their mute state are left as they
		// are.
		nasabiNaAngBUlly = false;
	}
}
