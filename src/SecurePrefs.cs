using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Ints kept in PlayerPrefs beside a check value made from the key, the value and keys. A value
/// whose check does not match (edited by hand, or never written here) reads as 0.
/// </summary>
public static class SecurePrefs
{
	public static string[] keys;

	public static int GetInt(string key)
	{
		int value = PlayerPrefs.GetInt(key);
		if(PlayerPrefs.GetString(key + "_check") != check(key, value))
			return 0;
		return value;
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.SetString(key + "_check", check(key, value));
	}

	static string check(string key, int value)
	{
		string text = key + "|" + value + "|" + string.Join("|", keys ?? new string[0]);
		byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(text));
		return System.Convert.ToHexString(hash);
	}
}
