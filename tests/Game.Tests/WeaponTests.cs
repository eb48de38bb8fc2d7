/*
 * These tests cover shooting and weapon supply. A gun shot spends a round, plays the gun's sound,
 * fires a bullet from the weapon point and damages the enemy it reaches. Each weapon fires its own
 * kind of shot. An empty magazine switches to the main handgun and later brings a bonus weapon,
 * which comes at once during a boss fight.
 */
using UnityEngine;
using Xunit;

/// <summary>J6 shooting, J7 weapon supply.</summary>
public class WeaponTests : SceneTest
{
	[Fact]
	public void AGunShotSpendsARoundAndItsBulletsKillTheEnemyTheyReach()
	{
		GameScene scene = StartRun();
		scene.duterte.equipWeapon(4);
		Enemy thief = Spawn("enemyThief", -1f);
		float life = thief.life;

		Tap();
		// Gun 4 drops to 11 rounds after one shot.
		Assert.Equal(11, scene.gameVars.magazine);
		Assert.Contains(scene.shop.guns[4].weaponSound, scene.sound.effectsSource.played);
		Assert.True(InPlay("bullet"));
		Assert.Equal(scene.gameVars.weaponPointGen.transform.position.x, scene.gunSounds.gunSpark.transform.position.x);
		RunFor(0.3);
		// Each bullet takes weaponDamage off the thief's life, and the second shot kills it.
		Assert.Equal(life - scene.gameVars.weaponDamage, thief.life);

		Tap();
		RunFor(0.3);
		Assert.True(thief.isDead);
		Assert.Equal("1", scene.manager.killsCountTxt.text);
	}

	[Fact]
	public void EachKindOfWeaponSendsItsOwnShot()
	{
		GameScene scene = StartRun();
		scene.duterte.equipWeapon(3);
		Tap();
		// Gun 3 fires three hit effects and ejects a shell.
		Assert.True(InPlay("bulletHitShotgun1") && InPlay("bulletHitShotgun2") && InPlay("bulletHitShotgun3"));
		Assert.True(InPlay("shotgunShell"));

		(int gun, System.Type shot, string icon)[] kinds = { (6, typeof(rocket), "bazookaRocket"), (7, typeof(iceBomb), "iceBomb"), (2, typeof(Grenade), "grenade") };
		// Each entry gives a gun, the component type of its projectile, and an icon that is in
		// play once that gun is equipped. Running 2 s lets each projectile finish, so the null
		// check on the next gun holds.
		foreach ((int gun, System.Type shot, string icon) in kinds)
		{
			scene.duterte.equipWeapon(gun);
			Assert.True(InPlay(icon));
			Assert.Null(Object.FindObjectOfType(shot));
			Tap();
			Assert.NotNull(Object.FindObjectOfType(shot));
			Assert.Equal(scene.shop.guns[gun].magazine - 1, scene.gameVars.magazine);
			RunFor(2);
		}

		scene.duterte.equipedHandGun();
		Tap();
		Assert.True(InPlay("bulletHit"));
		// The main handgun keeps its magazine at 0 and shows "∞".
		Assert.Equal(0, scene.gameVars.magazine);
		Assert.Equal("∞", scene.manager.ammoCountTxt.text);
	}

	[Fact]
	public void AnEmptyMagazineGivesTheHandgunAndThenABonusWeapon()
	{
		GameScene scene = StartRun();
		scene.duterte.equipWeapon(1);
		scene.gameVars.magazine = 1;
		Tap();
		Assert.Equal("∞", scene.manager.ammoCountTxt.text);
		Assert.True(scene.gameVars.isUsingMainHandgun);

		double emptied = EngineHost.GameTime;
		// Traced: 40 × 0.25 − 1 − 0.3 = 8.7 s after emptying, no bonus weapon yet. It appears by
		// 9.2 s.
		RunUntil(emptied + 40 * 0.25 - 1 - 0.3);
		Assert.False(scene.manager.bonusWeapon.activeSelf);
		RunFor(0.5);
		Assert.True(scene.manager.bonusWeapon.activeSelf);
		// Six seconds later the bonus weapon has been taken. The hero then holds another gun with
		// that gun's full magazine.
		RunFor(6);
		Assert.False(scene.manager.bonusWeapon.activeSelf);
		Assert.NotEqual(0, scene.gameVars.weaponKind);
		Assert.Equal(scene.shop.guns[scene.gameVars.weaponKind].magazine, scene.gameVars.magazine);
	}

	[Fact]
	public void InABossFightTheBonusWeaponComesAtOnce()
	{
		GameScene scene = StartRun();
		scene.duterte.equipWeapon(1);
		scene.gameVars.generateBigBoss();
		Assert.False(scene.manager.bonusWeapon.activeSelf);
		// During a boss fight, emptying the magazine brings the bonus weapon on the next frame
		// instead of after the usual delay.
		scene.gameVars.magazine = 0;
		EngineHost.Step();
		Assert.True(scene.manager.bonusWeapon.activeSelf);
	}
}
