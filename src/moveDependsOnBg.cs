/*
 * Scrolls this object left with the ground on each physics step through GameVars.globalMoveX using
 * -0.33. It returns the object to the pool once x reaches -10, and does nothing while paused or
 * while stopGroundSpeed is set.
 */
using UnityEngine;

public class moveDependsOnBg : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        if (Manager.instance.gameIsPaused || GameVars.instance.stopGroundSpeed == true)
        {
            return;
        }
        GameVars.instance.globalMoveX(transform, -0.33f);
        if (gameObject.transform.position.x <= -10)
        {
            ObjectPool.instance.PoolObject(gameObject);
        }
    }
}
