/*
 * Animates the main menu by spitting bullet caps from pointBullet in timed bursts, and shrinks the
 * menu character on short screens. A 0.12 second repeating spawner runs from 2 seconds on.
 * trueGenBul and falseGenBul switch the canGen flag in a loop that lets it spawn only during open
 * windows.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public GameObject pointBullet;
    public GameObject boomCircle;
    bool canGen;
    public GameObject mainMenuDuterte;
    public Camera myCamera;

    // Start is called before the first frame update
    void Start()
    {
        // Spawning starts at 2 seconds, the same moment trueGenBul first opens the window.
        InvokeRepeating("genBullet", 2f, 0.12f);
        Invoke("trueGenBul", 2);
        Invoke("adjustSize", 0.1f);
    }

    void adjustSize()
    {
        // A camera at orthographicSize 4.5 or less shows less vertical space, so the character is
        // scaled to 0.8 and moved 0.33 on Y.
        if (myCamera.orthographicSize <= 4.5f)
        {
            lorravelTools.setScaleXY(mainMenuDuterte, 0.8f, 0.8f);
            lorravelTools.moveGameObjectY(mainMenuDuterte, 0.33f);
        }
    }
    void trueGenBul()
    {
        canGen = true;
        Invoke("falseGenBul", 1.2f);
    }

    void falseGenBul()
    {
        canGen = false;
        Invoke("trueGenBul", 5.55f);
    }

    void genBullet()
    {
        // Even while a window is open, nothing spawns once the game has left the main menu.
        if (canGen == false || GameVars.instance.notOnMainMenu == true) return;
        ObjectPool.instance.GetObjectForType("bulletCapMenu", true, pointBullet.transform.position, 1, false, false, "none");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
