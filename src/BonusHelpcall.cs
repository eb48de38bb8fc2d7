using UnityEngine;

/// <summary>
/// A helper pickup (bonusMiriam, bonusBato, bonusCayatano): it comes in like the bonus weapon
/// and, when it reaches the hero, turns on that helper's button.
/// </summary>
public class BonusHelpcall : BonusItem
{
	protected override void take()
	{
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
	}
}
