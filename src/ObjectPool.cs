using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps inactive copies of each prefab, named exactly as the prefab, and hands them out by that
/// name. The layout gives the prefabs and how many copies of each are made in Start.
/// </summary>
public class ObjectPool : MonoBehaviour
{
	public static ObjectPool instance;

	public GameObject[] objectPrefabs;
	public int[] amountToBuffer;
	public int defaultBufferAmount = 3;

	List<GameObject>[] pooledObjects;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		pooledObjects = new List<GameObject>[objectPrefabs.Length];
		for(int i = 0; i < objectPrefabs.Length; i++)
		{
			pooledObjects[i] = new List<GameObject>();
			int amount = i < amountToBuffer.Length ? amountToBuffer[i] : defaultBufferAmount;
			for(int n = 0; n < amount; n++)
			{
				GameObject copy = Instantiate(objectPrefabs[i]);
				copy.name = objectPrefabs[i].name;
				PoolObject(copy);
			}
		}
	}

	/// <summary>
	/// Places and activates a free copy of the type and returns it. Without a free one it makes a
	/// new copy, or gives null when onlyPooled. With keepOwnPosition the copy keeps the position
	/// its OnEnable gives it; direction is the sign of its x scale; isHalfBody shows the enemy
	/// sprite named enemyName on a sliced half.
	/// </summary>
	public GameObject GetObjectForType(string objectType, bool onlyPooled, Vector2 position, int direction = 1, bool keepOwnPosition = false, bool isHalfBody = false, string enemyName = "none")
	{
		for(int i = 0; i < objectPrefabs.Length; i++)
		{
			if(objectPrefabs[i].name != objectType)
				continue;

			GameObject obj;
			if(pooledObjects[i].Count > 0)
			{
				obj = pooledObjects[i][0];
				pooledObjects[i].RemoveAt(0);
			}
			else if(onlyPooled)
			{
				return null;
			}
			else
			{
				obj = Instantiate(objectPrefabs[i]);
				obj.name = objectPrefabs[i].name;
			}

			if(!keepOwnPosition)
				lorravelTools.setGameObjectXY(obj, position.x, position.y, false);
			lorravelTools.setScaleX(obj, Mathf.Abs(obj.transform.localScale.x) * (direction < 0 ? -1 : 1));
			obj.SetActive(true);
			if(!keepOwnPosition)
				lorravelTools.setGameObjectXY(obj, position.x, position.y, false);

			if(isHalfBody)
				obj.GetComponent<halfBodyPhysics>().SetEnemyGameObject(enemyName);
			return obj;
		}
		return null;
	}

	/// <summary>Deactivates the copy and makes it free again; one already free is left alone.</summary>
	public void PoolObject(GameObject obj)
	{
		for(int i = 0; i < objectPrefabs.Length; i++)
		{
			if(objectPrefabs[i].name != obj.name)
				continue;
			if(pooledObjects[i].Contains(obj))
				return;
			obj.SetActive(false);
			pooledObjects[i].Add(obj);
			return;
		}
		obj.SetActive(false);
	}
}
