using UnityEngine;

/// <summary>A star pickup ("star", "bossStar").</summary>
public class star : MonoBehaviour
{
	public void poolIt()
	{
	}
}
