using UnityEngine;

/// <summary>The flag that shows once the run's score passes the high score.</summary>
public class flagBestScore : MonoBehaviour
{
	public static flagBestScore instance;

	public void reset()
	{
	}
}
