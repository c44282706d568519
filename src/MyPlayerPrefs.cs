/*
 * Caches PlayerPrefs values in a Hashtable that keeps their types. At class load it reads
 * "KeysInfo", a comma list of key names each with a two-character type suffix, and loads each
 * stored string converted to int, float, bool or string. Setters, and getters given a default,
 * change only the table and mark it changed. Nothing reaches PlayerPrefs until Flush writes each
 * entry as a string, rewrites KeysInfo and saves.
 */
using UnityEngine;
using System.Collections;

public static class MyPlayerPrefs
{
	/// <summary>
	/// Values are stored boxed with their runtime type, which Flush uses to pick the suffix.
	/// </summary>
	private static Hashtable playerPrefsHashtable;
	private static bool hashTableChanged;
	
	private static string Integer;
	private static string Float;
	private static string Boolean;
	private static string String;
	
	static MyPlayerPrefs()
	{
		playerPrefsHashtable = new Hashtable();
		hashTableChanged = false;
		
		// Every suffix is exactly two characters, which is why loading splits off the last two.
		Integer = "_i";
		Float = "_f";
		Boolean = "_b";
		String = "_s";
		
		string allPlayerPrefsKeys = PlayerPrefs.GetString("KeysInfo", string.Empty);
		
		//最初の起動時。keyの情報保存用keyの値はまだ、空で作るのでキーがの値が得られない。
		//だからこれ見て最初の起動かどうか判断っぽい。
		
		if(allPlayerPrefsKeys != string.Empty)
		{
			// For example, "score_i,name_s" loads "score" as an int and "name" as a string; a
			// stored "120" becomes 120.
			string[] allKeys = allPlayerPrefsKeys.Split(',');
			
			foreach(string s in allKeys)
			{
				// An entry whose suffix matches none of the four is skipped.
				string type = s.Substring(s.Length - 2);
				string keyOriginal = s.Substring(0, s.Length - 2);
				
				if(type == Integer)
				{
					string value = PlayerPrefs.GetString(keyOriginal, "0");
					playerPrefsHashtable.Add(keyOriginal, System.Convert.ToInt32(value));
				}
				else if(type == Float)
				{
					string value = PlayerPrefs.GetString(keyOriginal, "0.0");
					// Both this parse and Flush's ToString use the current culture.
					playerPrefsHashtable.Add(keyOriginal, System.Convert.ToSingle(value));
				}
				else if(type == Boolean)
				{
					string value = PlayerPrefs.GetString(keyOriginal, "False");
					// Flush writes bools as "True" or "False"; anything other than "True" reads as
					// false.
					if(value == "True")
						playerPrefsHashtable.Add(keyOriginal, true);
					else
						playerPrefsHashtable.Add(keyOriginal, false);
				}
				else if(type == String)
				{
					string value = PlayerPrefs.GetString(keyOriginal, string.Empty);
					playerPrefsHashtable.Add(keyOriginal, value);
				}
			}
		}
	}
	
	public static bool HasKey(string key)
	{
		return playerPrefsHashtable.ContainsKey(key);  //探してるのkeyの値とハッシュテーブルの値を比較してる。
	}
	
	public static void SetString(string key, string value)
	{
		if(!playerPrefsHashtable.ContainsKey(key))
			playerPrefsHashtable.Add(key, value);
		else
			playerPrefsHashtable[key] = value;   //取ってきたkeyのデータを値で置き換えてる
		
		hashTableChanged = true;
	}
	
	public static void SetInt(string key, int value)
	{
		if(!playerPrefsHashtable.ContainsKey(key))
			playerPrefsHashtable.Add(key, value);
		else
			playerPrefsHashtable[key] = value;
		
		hashTableChanged = true;
	}
	
	public static void SetFloat(string key, float value)
	{
		if(!playerPrefsHashtable.ContainsKey(key))
			playerPrefsHashtable.Add(key, value);
		else
			playerPrefsHashtable[key] = value;
		
		hashTableChanged = true;
	}
	
	public static void SetBoolean(string key, bool value)
	{
		if(!playerPrefsHashtable.ContainsKey(key))
			playerPrefsHashtable.Add(key, value);
		else
			playerPrefsHashtable[key] = value;
		
		hashTableChanged = true;
	}
	
	/// <summary>
	/// Returns the ToString of whatever type is stored, e.g. int 5 gives "5", and null when the key
	/// is missing.
	/// </summary>
	public static string GetString(string key)
	{
		if(playerPrefsHashtable.ContainsKey(key))
			return playerPrefsHashtable[key].ToString();
		else
			return null;
	}
	
	public static string GetString(string key, string defaultValue)
	{
		if(playerPrefsHashtable.ContainsKey(key))
		{
			return playerPrefsHashtable[key].ToString();
		}
		else
		{
			// The default is added to the table and marks it changed, so the next Flush saves it.
			playerPrefsHashtable.Add(key, defaultValue);
			hashTableChanged = true;
			return defaultValue;
		}
	}
	
	/// <summary>
	/// The unboxing cast needs a stored int exactly; a float or string under the key throws
	/// InvalidCastException.
	/// </summary>
	public static int GetInt(string key)
	{
		if(playerPrefsHashtable.ContainsKey(key))
			return (int)playerPrefsHashtable[key];
		else
			return 0;
	}
	
	public static int GetInt(string key, int defaultValue)
	{
		if(playerPrefsHashtable.ContainsKey(key))
		{
			return (int)playerPrefsHashtable[key];
		}
		else
		{
			playerPrefsHashtable.Add(key, defaultValue);
			hashTableChanged = true;
			return defaultValue;
		}		
	}
	
	public static float GetFloat(string key)
	{
		if(playerPrefsHashtable.ContainsKey(key))
			return (float)playerPrefsHashtable[key];
		else
			return 0.0f;
	}
	
	public static float GetFloat(string key, float defaultValue)
	{
		if(playerPrefsHashtable.ContainsKey(key))
		{
			return (float)playerPrefsHashtable[key];
		}
		else
		{
			playerPrefsHashtable.Add(key, defaultValue);
			hashTableChanged = true;
			return defaultValue;
		}				
	}
	
	public static bool GetBoolean(string key)
	{
		if(playerPrefsHashtable.ContainsKey(key))
			return (bool)playerPrefsHashtable[key];
		else
			return false;
	}
	
	public static bool GetBoolean(string key, bool defaultValue)
	{
		if(playerPrefsHashtable.ContainsKey(key))
		{
			return (bool)playerPrefsHashtable[key];
		}
		else
		{
			playerPrefsHashtable.Add(key, defaultValue);
			hashTableChanged = true;
			return defaultValue;
		}				
	}
	/// <summary>
	/// アニメーション登録用
	/// </summary>
	/// <param name="arg_key"></param>
	/// <param name="arg_value"></param>
	public static void SetValue<Type>(string arg_key, Type arg_value)
	{
		if(!playerPrefsHashtable.ContainsKey(arg_key))
			playerPrefsHashtable.Add(arg_key, arg_value);
		else
			playerPrefsHashtable[arg_key] = arg_value;   //取ってきたkeyのデータを値で置き換えてる
		
		hashTableChanged = true;
	}
	/// <summary>
	/// 汎用化
	/// </summary>
	/// <param name="arg_key"></param>
	/// <param name="arg_default_value"></param>
	/// <returns></returns>
	public static Type GetValue<Type>(string arg_key, Type arg_default_value)
	{
		if(playerPrefsHashtable.ContainsKey(arg_key))
		{
			// The cast unboxes, so Type must match the stored runtime type.
			return (Type)playerPrefsHashtable[arg_key];
		}
		else{
			playerPrefsHashtable.Add(arg_key, arg_default_value);
			hashTableChanged = true;
			return arg_default_value;
		}
	}

	public static Type GetValue<Type>(string arg_key)
		{
			if(playerPrefsHashtable.ContainsKey(arg_key))
			{
				return (Type)playerPrefsHashtable[arg_key];
			}
			else{
				// Gives 0, false or null for a missing key and adds nothing to the table.
				return default(Type);
			}
		}
	
	public static void DeleteKey(string key)
	{
		playerPrefsHashtable.Remove(key);
		// Delete and DeleteAll act on PlayerPrefs at once; "KeysInfo" drops the key at the next Flush.
		PlayerPrefs.DeleteKey(key);
		hashTableChanged = true;
	}
	
	public static void DeleteAll()
	{
		Debug.LogWarning("PlayerPrefs::DeleteAll()");
		// Empties both the cache and PlayerPrefs, including KeysInfo, so the next launch loads no
		// keys.
		playerPrefsHashtable.Clear();
		PlayerPrefs.DeleteAll();
	}
	
	public static void Flush()
	{
		// Every key is rewritten only when a setter, a default-adding getter or DeleteKey ran since startup.
		if(hashTableChanged)
		{
			string allKeys = string.Empty;
			
			// Hashtable order is unspecified, so KeysInfo order can vary; loading does not depend
			// on it.
			foreach(object o in playerPrefsHashtable.Keys)
			{
				string type = string.Empty;
				
				object value = playerPrefsHashtable[o];
				if(value.GetType() == typeof(int))
				{
					PlayerPrefs.SetString(o.ToString(), value.ToString());
					type = Integer;
				}
				else if(value.GetType() == typeof(float))
				{
					PlayerPrefs.SetString(o.ToString(), value.ToString());
					type = Float;
				}
				else if(value.GetType() == typeof(bool))
				{
					PlayerPrefs.SetString(o.ToString(), value.ToString());
					type = Boolean;
				}
				else
				{
					PlayerPrefs.SetString(o.ToString(), value.ToString());
					type = String;
				}
				
				// Keys are joined with commas and split on commas at load, so a key must contain
				// no comma to read back as one key.
				if(allKeys == string.Empty)
				{
					allKeys += o.ToString() + type;
				}
				else
				{
					allKeys += "," + o.ToString() + type;
				}
			}
			
			PlayerPrefs.SetString("KeysInfo", allKeys);
		}
		
		// Save runs even when nothing changed, so PlayerPrefs deletions reach storage.
		PlayerPrefs.Save();
	}
	
	public static void ShowTable()
	{
		foreach(object o in playerPrefsHashtable.Keys)
		{
			Debug.Log(o + " -> " + playerPrefsHashtable[o]);
		}
	}
}
