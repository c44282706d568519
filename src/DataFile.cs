/*
 * Keeps stage data in a static key-to-value map in memory, stored on disk under the persistent
 * data path as text of the form key=value&key=value. StageDownLoad is a coroutine that fetches
 * that text from a URL and writes it to the file. DataLoad then reads the file into the map, and
 * StandaloneDataLoad fills the map from a bundled text resource instead; both clear the map first,
 * so the last load wins. GetData, SetData and GetDataCount work only on the map, and Create writes
 * it back to the same file sorted by key.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Text;
using System.Collections.Generic;

public class DataFile : MonoBehaviour
{
	private static string ProductName = "ドラゴンF";

	/// <summary>
	/// UTF-8 with no byte order mark; every read and write in this class uses it.
	/// </summary>
	static private System.Text.Encoding encoding = new System.Text.UTF8Encoding(false);

	/// <summary>
	/// Shared by all the static methods. The loaders use Add, so a key that appears twice in the
	/// data throws instead of overwriting.
	/// </summary>
	static private Dictionary<string, string> mapinfo = new Dictionary<string, string>();

	public static  bool FileExists(string path){
		return File.Exists(path);
	}

	//ステージデータのロード
	public static IEnumerator StageDownLoad( string url)
	{
		// Must be run through StartCoroutine. Yielding the WWW suspends until the download ends,
		// and the using block disposes it afterwards.
		using( WWW www = new WWW( url))
		{
			yield return www;
			try
			{
				// A download is saved only if it finished with no error text. An empty body leaves
				// any existing file as it was.
				if ( www.isDone && String.IsNullOrEmpty( www.error))
				{
					Debug.Log ("ロード成功 : " + www.text);
					if(!string.IsNullOrEmpty(www.text))
					{
						var _persistentStageDataPath = Application.persistentDataPath + "/StageData/StageData.txt";

	
						var dirName = System.IO.Path.GetDirectoryName(_persistentStageDataPath);
						
						if (!System.IO.Directory.Exists( dirName)) {
							
							System.IO.Directory.CreateDirectory(dirName);
						}

						// Trailing '&' and spaces are trimmed so the last pair has no separator
						// after it. For example, "a=1&b=2&" is saved as "a=1&b=2", which DataLoad
						// splits into two pairs and no trailing empty entry.
						System.IO.File.WriteAllText(_persistentStageDataPath,www.text.TrimEnd(  '&',' '),encoding);
					}
	   			}
				else
				{
					Debug.LogWarning ("エラー : " + www.error);
				   yield break ;
				}
			}
			catch ( FileNotFoundException error)
			{
				Debug.LogException( error);
                yield break;
			}
			catch ( Exception error)
			{
				Debug.LogException( error);
                yield break;
			}
		}
		yield return null;
	}

	//離しまゲーム用
	public static void DataLoad ()
	{
		// This is the same path that StageDownLoad and Create write.
		string dataPath = Application.persistentDataPath + "/StageData/StageData.txt";
	
		var dirName = System.IO.Path.GetDirectoryName(dataPath);
		
		if (!System.IO.Directory.Exists( dirName)) {
			
			System.IO.Directory.CreateDirectory(dirName);
		}

		// The directory must exist first, because the overload creates the file when it is
		// missing.
		DataLoad (dataPath);
	}

	public static void StandaloneDataLoad()
	{
		mapinfo.Clear ();

		TextAsset asset = Resources.Load("StageData") as TextAsset;

		var lines = asset.text.Split ('&');

		for (int i = 0;i < lines.Length;i++) {
			// Each entry is split at '='. For example, "stage1=3" gives key "stage1" and data "3";
			// text after a second '=' is dropped.
			string command = lines [i].Split ('=')[0];
			string data    = lines [i].Split ('=')[1];
			//コマンド情報
			mapinfo.Add (command, data);
			Debug.Log ("Load C = " + command + " : D = " + data);
		}
	}

	public static void DataLoad ( string path)
	{
		if (!File.Exists (path))
		{
			// A missing file is created empty so the reader can open it. Peek then returns -1 at
			// once and the map stays empty.
			File.WriteAllText (path, string.Empty,encoding);
			
		}
		mapinfo.Clear ();

		using (StreamReader sr = new StreamReader(path, encoding))
		{
			try{
				// Every line is split on its own, but the pairs from all lines go into the one
				// map.
				while(sr.Peek() >= 0)
				{
					string mapData = sr.ReadLine();
					Debug.Log (" ロード ");

					var lines = mapData.Split ('&');
					
					for (int i = 0;i < lines.Length;i++) {
						string command = lines [i].Split ('=')[0];
						string data    = lines [i].Split ('=')[1];
						//コマンド情報
						mapinfo.Add (command, data);
						Debug.Log ("Load C = " + command + " : D = " + data);
					}
				}
			}catch (FileNotFoundException e){
				// Only FileNotFoundException is caught here; any other exception leaves the
				// method.
				Debug.LogWarning (e.ToString());
			}
		}
	}

	/// <summary>
	/// ゲームごとにセーブファイルを作成するのが目的
	/// </summary>
	public static void Create  () {
		
		// Copying into a SortedDictionary writes keys in the default string order, so the file
		// layout does not depend on insertion order.
		var sortedMapinfo = new SortedDictionary<string, string>(mapinfo);

		//   Append データが追加できる
		
		var sb = new StringBuilder();
		
		
		foreach (var i in sortedMapinfo)
		{
			//   データの書込み   
			sb.Append(i.Key.ToString());			
			sb.Append("=");
			sb.Append(i.Value.ToString());			
			// Each pair is followed by '&', and the trailing one is trimmed at write. For example,
			// map {b:2, a:1} is written as "a=1&b=2", and an empty map writes an empty file.
			sb.Append("&");

		}

		var outputpath = Application.persistentDataPath + "/StageData/StageData.txt";


	
		var dirName = System.IO.Path.GetDirectoryName(outputpath);
		
		if (!System.IO.Directory.Exists( dirName)) {
			
			System.IO.Directory.CreateDirectory(dirName);
		}
		
		System.IO.File.WriteAllText(outputpath,sb.ToString().TrimEnd( '&',' ','\n',','),encoding);
	}


	/// <summary>
	/// データコマンド情報
	/// </summary>
	public static void CommandInfo()
	{
		foreach (var key in mapinfo.Keys) {
			Debug.Log ("Key=" + key);
			Debug.Log ("Data=" + mapinfo [key].ToString ());
		}
	}

	/// <summary>
	/// keyに一致するデータを返す
	/// </summary>
	/// <returns>The data.</returns>
	/// <param name="command">Key.</param>
	public static string GetData( string command)
	{
		string ret=string.Empty;
		// A missing key returns an empty string, not null, so callers can't tell it from a stored
		// empty value.
		if (mapinfo.ContainsKey (command)) {
			ret = mapinfo [command].ToString ();
		}
		return ret;
	}

	/// <summary>
	/// データ数
	/// </summary>
	/// <returns>The data count.</returns>
	public static int GetDataCount()
	{
		return mapinfo.Count;
	}

	/// <summary>
	/// keyに一致するデータを入力
	/// </summary>
	/// <param name="command">Key.</param>
	/// <param name="data">Data.</param>
	public static void SetData(string command, string data)
	{
		// Adds the key or overwrites it. The change stays in memory until Create writes the file.
		if (!mapinfo.ContainsKey (command)) {
			mapinfo.Add(command ,data);
		} else {
			mapinfo[command] = data;
		}
	}
}
