using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared helpers for random numbers, placing, scaling, tweening and fading objects.
/// </summary>
public static class lorravelTools
{
	/// <summary>A whole number from min to max, both ends included.</summary>
	public static int randomInt(int min, int max)
	{
		return Random.Range(min, max + 1);
	}

	/// <summary>A float between a and b; a may be the larger.</summary>
	public static float randomDecimal(float a, float b)
	{
		return Random.Range(a, b);
	}

	public static void setGameObjectX(GameObject obj, float x, bool isLocal = false)
	{
		if(isLocal)
			obj.transform.localPosition = new Vector3(x, obj.transform.localPosition.y, obj.transform.localPosition.z);
		else
			obj.transform.position = new Vector3(x, obj.transform.position.y, obj.transform.position.z);
	}

	public static void setGameObjectY(GameObject obj, float y, bool isLocal = false)
	{
		if(isLocal)
			obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, y, obj.transform.localPosition.z);
		else
			obj.transform.position = new Vector3(obj.transform.position.x, y, obj.transform.position.z);
	}

	public static void setGameObjectXY(GameObject obj, float x, float y, bool isLocal)
	{
		setGameObjectX(obj, x, isLocal);
		setGameObjectY(obj, y, isLocal);
	}

	public static void setTransformX(Transform t, float x)
	{
		setGameObjectX(t.gameObject, x);
	}

	public static void moveGameObjectX(GameObject obj, float delta)
	{
		setGameObjectX(obj, obj.transform.position.x + delta);
	}

	public static void moveGameObjectY(GameObject obj, float delta)
	{
		setGameObjectY(obj, obj.transform.position.y + delta);
	}

	public static void setScaleX(GameObject obj, float x)
	{
		setScaleXY(obj, x, obj.transform.localScale.y);
	}

	public static void setScaleY(GameObject obj, float y)
	{
		setScaleXY(obj, obj.transform.localScale.x, y);
	}

	public static void setScaleXY(GameObject obj, float x, float y)
	{
		obj.transform.localScale = new Vector3(x, y, obj.transform.localScale.z);
	}

	/// <summary>easeOut true gives the "easeOut…" form of the ease, false the "easeIn…" form.</summary>
	static string easeName(string ease, bool easeOut)
	{
		return (easeOut ? "easeOut" : "easeIn") + char.ToUpper(ease[0]) + ease.Substring(1);
	}

	/// <summary>Moves obj to x, y after delay over time; StopByName(name) stops it.</summary>
	public static void tweenPosition(GameObject obj, float time, float x, float y, float delay, string ease, bool easeOut, bool isLocal, string name = "none")
	{
		iTween.MoveTo(obj, iTween.Hash("x", x, "y", y, "time", time, "delay", delay, "islocal", isLocal, "easetype", easeName(ease, easeOut), "name", name));
	}

	public static void tweenScale(GameObject obj, float time, float x, float y, float delay, string ease, bool easeOut)
	{
		iTween.ScaleTo(obj, iTween.Hash("x", x, "y", y, "time", time, "delay", delay, "easetype", easeName(ease, easeOut)));
	}

	/// <summary>Sets the alpha of obj and its children to from, then fades it to over time.</summary>
	public static void fadeAlpha(GameObject obj, float from, float to, float time)
	{
		foreach(SpriteRenderer sprite in obj.GetComponentsInChildren<SpriteRenderer>(true))
		{
			Color c = sprite.color;
			c.a = from;
			sprite.color = c;
		}
		foreach(Graphic graphic in obj.GetComponentsInChildren<Graphic>(true))
		{
			Color c = graphic.color;
			c.a = from;
			graphic.color = c;
		}
		iTween.FadeTo(obj, iTween.Hash("alpha", to, "time", time));
	}

	public static void changeColorImage(Color color, Image image)
	{
		image.color = color;
	}

	/// <summary>Turns every 2D collider of obj and its children on or off.</summary>
	public static void disableEnableColliders2D(bool enable, GameObject obj)
	{
		foreach(Collider2D col in obj.GetComponentsInChildren<Collider2D>(true))
		{
			col.enabled = enable;
		}
	}

	/// <summary>Shuffles the list in place.</summary>
	public static void RandomizeStringArrayList(List<string> list)
	{
		for(int i = list.Count - 1; i > 0; i--)
		{
			int j = randomInt(0, i);
			string temp = list[i];
			list[i] = list[j];
			list[j] = temp;
		}
	}

	public static void rotate2d(float angle, GameObject obj)
	{
		obj.transform.rotation = Quaternion.Euler(0, 0, angle);
	}

	/// <summary>Turns me about z so that its x axis points at target.</summary>
	public static void rotateGameObjectLookingOnPoint(Transform me, Transform target)
	{
		Vector3 d = target.position - me.position;
		me.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg);
	}

	public static void setGameUiAnchorX(GameObject obj, float x)
	{
		RectTransform rect = obj.GetComponent<RectTransform>();
		rect.anchoredPosition = new Vector2(x, rect.anchoredPosition.y);
	}

	public static bool checkInternet()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	/// <summary>
	/// Sizes the main camera so that the width that a 16:9 screen shows at size 5 fills the
	/// screen: wider screens get a smaller size, narrower ones a larger.
	/// </summary>
	public static void InitializeAutoAdjustCameraByWidth()
	{
		Camera cam = Camera.main;
		if(!cam)
			return;
		float aspect = (float)Screen.width / Screen.height;
		cam.orthographicSize = 5f * (16f / 9f) / aspect;
	}
}
