using UnityEngine;

public class iceWave : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Presumably called when its animation ends, returning the wave to the pool.
	/// </summary>
	public void balikSaPool(){
		ObjectPool.instance.PoolObject(this.gameObject);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
