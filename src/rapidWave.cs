/*
 * Drives a pooled wave projectile. OnEnable places it at the "rapidWavePoint" object at 55% of its
 * prefab scale and picks a vertical speed. FixedUpdate then steers it toward
 * "rapidWaveDirectionPoint", speeds it up to the right, decays the vertical speed, grows it back
 * to full scale, and pools it past x 9.7.
 */
using UnityEngine;

public class rapidWave : MonoBehaviour {

    public float speedXOrig = 0.33f;

    Transform myTransform;
    float speedX;
    float speedY;
    int timing;
    bool followON;
    float speedYDecelerate;

    public float origScale;
    public float myScale;
    

    void Awake()
    {
        myTransform = transform;
        // The prefab scale is captured once in Awake, before any enable shrinks it.
        origScale = transform.localScale.x;
    }

    public void OnEnable()
    {
        followON = false;
        speedX = speedXOrig;
        myScale = origScale * 0.55f;

        lorravelTools.setGameObjectXY(gameObject, GameObject.FindWithTag("rapidWavePoint").transform.position.x, GameObject.FindWithTag("rapidWavePoint").transform.position.y, false);
        // speedY is drawn from -0.2 to 0.33. When randomInt returns 1, it is re-rolled until it
        // falls outside -0.12 to 0.15, which forces a steeper angle.
        speedY = lorravelTools.randomDecimal(-0.2f, 0.33f); 
        if(lorravelTools.randomInt(1, 2) == 1)
        {
            while(speedY >= -0.12f && speedY <= 0.15f)
            {
                speedY = lorravelTools.randomDecimal(-0.2f, 0.33f);
            }
        }
        
        lorravelTools.setScaleXY(gameObject, myScale, myScale);
        // The decay is 4.9% of the starting speed per step, against its sign. For example, 0.2
        // loses 0.0098 per step, reaches zero after about 20 steps and then reverses.
        speedYDecelerate = speedY * 0.049f * -1f;
        lorravelTools.rotate2d(speedY, gameObject);
        
    }

    void FixedUpdate()
    {
        lorravelTools.rotateGameObjectLookingOnPoint(transform, GameObject.FindGameObjectWithTag("rapidWaveDirectionPoint").transform);

        speedY += speedYDecelerate;
        speedX += 0.00067f;
        lorravelTools.moveGameObjectY(gameObject, speedY);
        lorravelTools.moveGameObjectX(gameObject, speedX);

        // Growth is 0.077 per step while at or below the prefab scale, so the final scale can
        // overshoot it by up to 0.077.
        if(myScale<= origScale)
        {
            myScale += 0.077f;
        }
        lorravelTools.setScaleXY(gameObject, myScale, myScale);

        if(gameObject.transform.position.x >= 9.7f)
        {
			if(gameObject.activeSelf)
			{
				ObjectPool.instance.PoolObject(gameObject);
			}
            
        }

    }
}
