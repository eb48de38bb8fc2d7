using UnityEngine;

/// <summary>A star ("star", "bossStar"): taken when it reaches the hero, for a star and a badge.</summary>
public class star : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject != GameVars.instance.duterte.gameObject)
			return;
		GameVars.instance.starCount++;
		Manager.instance.TATAY_BADGE++;
		poolIt();
	}

	public void poolIt()
	{
		ObjectPool.instance.PoolObject(gameObject);
	}
}
