/*
 * Keeps one instance per load and a coroutine that fetches a URL with WWW and writes the bytes to
 * a local file, clearing isDownload when the save or every fetch fails.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;

public class DownloadComponent : MonoBehaviour
{
	const int COUNT 					= 5;
	
	private static DownloadComponent instance;
	private bool isDownload;
	
	void Awake ()
	{
		if (instance != null)
		{
			Destroy(gameObject);
			return;
		}			
		instance = this;
	}
	
	public static void Release()
	{
		if (instance != null)
			instance._Release();
	}
	
	public void _Release()
	{
		isDownload					= false;
	}

	private IEnumerator DownloadFile(string server_path, string local_path, string status)
	{
		// Tries up to COUNT = 5 times; the first response with no error is saved and ends the
		// coroutine, and if all five fail the error is logged.
		for (int i = 0; i < COUNT; ++i)
		{
			WWW www					= new WWW(server_path);
			yield return www;

			if (www.isDone == true && www.error == null)
			{
				if (!SaveStream(local_path, www.bytes))
					_Release();
				
				yield return true;
				yield break;
			}
		}
		
		Log.e("ERROR: DownloadFile [" + server_path + "] -> [" + local_path + "]");
		_Release();
	}
	
	private bool SaveStream(string local_path, byte[] bytes)
	{
		FileStream fs 				= null;
		try
		{
			fs 						= new FileStream(local_path, FileMode.Create, FileAccess.Write);
			fs.Write(bytes, 0, bytes.Length);
		    fs.Close();
		}
		catch(IOException)
		{
			if (fs != null)
				fs.Dispose();
			fs 						= null;
			
			FileInfo fi 			= new FileInfo(local_path);
			if (fi.Exists)
				fi.Delete();
			
			Log.e("ERROR: SaveStream [" + local_path + "]");
			return false;
		}

		return true;
	}
	
	public static void StartDownloadInBackground()
	{}

	public void _StartDownloadInBackground()
	{}
}
