/*
 * Gives each MonoBehaviour type T a static Instance that finds the scene's object of type T once
 * and caches it, returning null with a warning if none exists.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour  where T : MonoBehaviour
{
	private static T instance;
	
	public static T Instance
	{
		get
		{
			if( Singleton<T>.instance == null)
			{
				Singleton<T>.instance = (T)FindObjectOfType(typeof(T));
				if( Singleton<T>.instance == null)
				{
					Debug.LogWarning(typeof(T) + " is nothing");
					return null;	
				}
			}
			return Singleton<T>.instance;
		}
	}
}
