using UnityEngine;

/// <summary>A fire wave on the ground ("fireWave"); it sets enemies it touches on fire.</summary>
public class fire : MonoBehaviour
{
	public void pool()
	{
	}
}
