using UnityEngine;

/// <summary>
/// The first run's tutorial: it adds enemies for Miriam's attack while the tutorial is not
/// finished, and saves it as finished once the tutorial run's first boss is beaten.
/// </summary>
public class tutorial1st : MonoBehaviour
{
	public static tutorial1st instance;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		if(Manager.instance.taposNaAngTutorial == 0 && GameVars.instance.notOnMainMenu && GameVars.instance.BIG_BOSS_LEVEL >= 2)
			PlayerPrefs.SetInt("tutotialFinish" + GameVars.instance.saveFileName, 1);
	}

	public void addAddtionalEnemiesForMiriamForTutorial()
	{
		if(Manager.instance.taposNaAngTutorial != 0)
			return;
		for(int i = 0; i < 3; i++)
			GameVars.instance.generateEnemyThief();
	}
}
