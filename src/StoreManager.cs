using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Keeps the static game database current: compares the server's md5 with the stored one and
/// downloads the file to DBManager.DatabasePath.
/// </summary>
public class StoreManager : MonoBehaviour
{
	private static StoreManager _instance;

	/// <summary>
	/// Created on first use on its own GameObject, kept across scenes so a download outlives the
	/// scene that started it.
	/// </summary>
	public static StoreManager Instance {
		get {
			if (_instance == null) {
				GameObject singleton = new GameObject("StoreManager");
				_instance = singleton.AddComponent<StoreManager>();
				DontDestroyOnLoad(singleton);
			}
			return _instance;
		}
	}

	/// <summary>
	/// True when md5 is the hash of the database already downloaded.
	/// </summary>
	public bool CheckDatabaseHash(string md5)
	{
		return UserPreferenceManager.GetDBDigest() == md5;
	}

	public void SetDBHash(string md5)
	{
		UserPreferenceManager.SetDBDigest(md5);
	}

	/// <summary>
	/// Downloads the database from url into DBManager.DatabasePath, then calls completion with true.
	/// A failed download is logged and completion is not called, so the old hash stays stored.
	/// </summary>
	public void DownloadDatabase(string url, Action<bool> completion)
	{
		StartCoroutine(downloadDatabase(url, completion));
	}

	IEnumerator downloadDatabase(string url, Action<bool> completion)
	{
		WWW www = new WWW(url);
		yield return www;

		if (!string.IsNullOrEmpty(www.error)) {
			Debug.LogError("Database download failed: " + www.error);
			yield break;
		}

		File.WriteAllBytes(DBManager.DatabasePath, www.bytes);
		Debug.Log("Database downloaded to " + DBManager.DatabasePath);
		completion(true);
	}
}
