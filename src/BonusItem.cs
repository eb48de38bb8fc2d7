using UnityEngine;

/// <summary>
/// The bonus weapon (Manager.bonusWeapon): it comes in from the right and, when it reaches the
/// hero, equips a random unlocked weapon other than the main handgun.
/// </summary>
public class BonusItem : MonoBehaviour
{
	public float speed = -0.05f;

	void OnEnable()
	{
		lorravelTools.setGameObjectXY(gameObject, 7f, -0.5f, false);
	}

	void FixedUpdate()
	{
		if(Manager.instance.gameIsPaused)
			return;
		lorravelTools.moveGameObjectX(gameObject, speed);
		if(transform.position.x <= -10f)
			balikSaPool();
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject != GameVars.instance.duterte.gameObject)
			return;
		take();
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_buyShop);
		balikSaPool();
	}

	/// <summary>Equips a random unlocked weapon other than the main handgun.</summary>
	protected virtual void take()
	{
		ShopManager.GunItem[] guns = ShopManager.instance.guns;
		System.Collections.Generic.List<int> owned = new System.Collections.Generic.List<int>();
		for(int i = 1; i < guns.Length; i++)
		{
			if(guns[i].isUnlocked && !string.IsNullOrEmpty(guns[i].animatorState))
				owned.Add(i);
		}
		if(owned.Count > 0)
			GameVars.instance.duterte.equipWeapon(owned[lorravelTools.randomInt(0, owned.Count - 1)]);
	}

	public void balikSaPool()
	{
		ObjectPool.instance.PoolObject(gameObject);
	}
}
