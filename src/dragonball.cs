using UnityEngine;

/// <summary>
/// A dragon ball ("dragonbull"): taken when it reaches the hero; the seventh charges the super
/// form.
/// </summary>
public class dragonball : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D other)
	{
		GameVars vars = GameVars.instance;
		if(other.gameObject != vars.duterte.gameObject)
			return;
		if(vars.dragonballCount < Manager.instance.dragonBallStats.balls.Length && !vars.IS_SUPER_SAYAN)
		{
			vars.dragonballCount++;
			Manager.instance.updateDragonBallStat();
			if(vars.dragonballCount == Manager.instance.dragonBallStats.balls.Length)
				vars.duterte.chargeSuperSayan();
		}
		poolIt();
	}

	public void poolIt()
	{
		ObjectPool.instance.PoolObject(gameObject);
	}
}
