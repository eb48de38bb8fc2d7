using UnityEngine;

/// <summary>The flag that shows once the run's kills times the boss level pass the high score.</summary>
public class flagBestScore : MonoBehaviour
{
	public static flagBestScore instance;
	public GameObject flag;
	bool isShown;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		GameVars vars = GameVars.instance;
		if(isShown || !vars.notOnMainMenu || vars.isGameOver || vars.highscore <= 0)
			return;
		if(vars.kills * vars.BIG_BOSS_LEVEL > vars.highscore)
		{
			isShown = true;
			flag.SetActive(true);
		}
	}

	public void reset()
	{
		isShown = false;
		flag.SetActive(false);
	}
}
