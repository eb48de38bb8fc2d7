using UnityEngine;

/// <summary>The first run's tutorial.</summary>
public class tutorial1st : MonoBehaviour
{
	public static tutorial1st instance;

	public void addAddtionalEnemiesForMiriamForTutorial()
	{
	}
}
