using UnityEngine;

/// <summary>A dragon ball pickup ("dragonbull").</summary>
public class dragonball : MonoBehaviour
{
	public void poolIt()
	{
	}
}
