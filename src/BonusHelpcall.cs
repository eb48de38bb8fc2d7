using UnityEngine;

/// <summary>
/// A helper pickup (bonusMiriam, bonusBato, bonusCayatano): it comes in from the right and, when
/// it reaches the hero, turns on that helper's button.
/// </summary>
public class BonusHelpcall : MonoBehaviour
{
	public float speed = -0.05f;

	void OnEnable()
	{
		lorravelTools.setGameObjectXY(gameObject, 7f, 0.5f, false);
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
		switch(gameObject.tag)
		{
		case "bonusMiriam":
			Manager.instance.buttonMiriamJutsu.SetActive(true);
			break;
		case "bonusBato":
			Manager.instance.buttonBatoDelarosa.SetActive(true);
			break;
		case "bonusCayatano":
			Manager.instance.buttonCayatano.SetActive(true);
			break;
		}
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_buyShop);
		balikSaPool();
	}

	public void balikSaPool()
	{
		ObjectPool.instance.PoolObject(gameObject);
	}
}
