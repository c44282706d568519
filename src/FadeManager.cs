/*
 * Drives a full-screen overlay sprite, tk2d or NGUI as chosen by type, to fade between scenes and
 * to show a loading indicator. LoadLevel runs Darkly, which raises the overlay alpha from 0 to 1
 * over the given time, unloads unused assets, runs an optional callback and loads the scene. It
 * then runs Brightly, which stops the loading indicator, lowers alpha back to 0 and hides the
 * overlay. LoadingStart and LoadingStop start and stop the ILoading coroutine by name; it holds
 * the overlay opaque and animates the dots label. The static entry points reach the scene's
 * instance through Singleton.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 画面切り替え時のフェードを管理する
/// </summary>
public class FadeManager : Singleton<FadeManager> {

	/// <summary>
	/// Texture_未実装 has no branch in any method here, so with it selected the fades and loading
	/// calls change no sprite.
	/// </summary>
	public enum Type
	{
		tk2d,
		NGUI,
		Texture_未実装,
	}
	public Type type;
	[SerializeField]
	tk2dSprite tk2d;
	[SerializeField]
	UISprite ngui;
	[SerializeField]
	UISprite nowloading;
	[SerializeField]
	UILabel nowloading_label;
	[SerializeField]
	UILabel nowloading_dot;

	public tk2dSprite tk2dSprite{
		get {
			return tk2d;
		}
		set {
			tk2d = value;
		}
	}
	public UISprite NGUISprite{
		get {
			return ngui;
		}
		set {
			ngui = value;
		}
	}
	public UISprite NowLoading{
		get {
			return nowloading;
		}
		set {
			nowloading = value;
		}
	}
	public UILabel NowLoadingLabel{
		get {
			return nowloading_label;
		}
		set {
			nowloading_label = value;
		}
	}
	public UILabel NowLoadingDot{
		get {
			return nowloading_dot;
		}
		set {
			nowloading_dot = value;
		}
	}

	public bool isFading {
		set;
		get;
	}

	// Use this for initialization
	void Awake ()
	{
		if( type == Type.tk2d )
		{
		
		}
		else if( type == Type.NGUI)
		{
		   // A UIPanel is added only if the object has none. Depth 10 draws it over NGUI panels of
		   // lower depth.
		   if( this.gameObject.GetComponent<UIPanel>() == null)
		   {
				UIPanel panel = this.gameObject.AddComponent<UIPanel>();
				panel.depth = 10;
			}
		}
	}

	/// <summary>
	/// Alpha defaults to 1, fully opaque. Needs a FadeManager in the scene, since Instance is null
	/// otherwise.
	/// </summary>
	public static void SetActive( bool active, float alpha = 1.0f)
	{
		FadeManager.Instance._SetActive ( active, alpha);
	}

	private void _SetActive ( bool active, float alpha)
	{
		if( type == Type.tk2d)
		{
			MyException.SetActive(tk2d, active);
			MyException.SetColor(tk2d, alpha);
		}
		else if( type == Type.NGUI)
		{
			MyException.SetActive(ngui, active);
			MyException.SetColor(ngui, alpha);
		}
	}


	public void LoadLevel( string scene, float intime, float outtime)
	{
		StartCoroutine ( TransScene (scene, intime, outtime));
	}
	
	private IEnumerator TransScene( string scene, float intime, float outtime)
	{
	    // Each nested coroutine is awaited, so the fade-out starts only after Darkly has begun
	    // loading the scene.
	    yield return StartCoroutine( Darkly ( scene, intime ));
		yield return StartCoroutine( Brightly ( outtime ));
	}
	public IEnumerator Darkly( string scene, float interval, System.Action action = null)
	{
		if( type == Type.tk2d)
		{
			MyException.SetActive(tk2d, true);
			MyException.SetColor(tk2d, 0.0f);
		}
		else if( type == Type.NGUI)
		{
			MyException.SetActive(ngui, true);
			MyException.SetColor(ngui, 0.0f);
		}
		// Waits one frame with the overlay shown at alpha 0 before the ramp starts.
		yield return null;

		var time = 0.0f;
		// Alpha is time / interval, clamped to 0..1 by Mathf.Lerp. With interval 0.5 and 0.1 s
		// frames it steps 0.2, 0.4 and on to 1. With interval 0, time / 0 is infinite, so it
		// clamps to 1 and the loop ends after one pass.
		while( time <= interval)
		{
			time += Time.deltaTime;
			var alpha = Mathf.Lerp( 0.0f, 1.0f, time / interval);

			if( type == Type.tk2d)
			{
				MyException.SetColor(tk2d, alpha);
			}
			else if( type == Type.NGUI)
			{
				MyException.SetColor(ngui, alpha);
			}
			yield return null;
		}
		
		// Fully opaque is set explicitly before assets are unloaded and the scene changes.
		if( type == Type.tk2d)
		{
			MyException.SetColor(tk2d, 1.0f);
		}
		else if( type == Type.NGUI)
		{
			MyException.SetColor(ngui, 1.0f);
		}
		
		// The callback and the scene load wait until the unload operation completes.
		yield return Resources.UnloadUnusedAssets();

		if (action != null) {
			action();
		}
	    Application.LoadLevel( scene);

	}

	public static void LoadingStart()
	{
		FadeManager.Instance._LoadingStart ();
	}

	public static void LoadingStop()
	{
		FadeManager.Instance._LoadingStop ();
	}

	private void _LoadingStart ()
	{
		// Started by name because StopCoroutine("ILoading") in _LoadingStop stops only coroutines
		// started with the string form.
		StartCoroutine ("ILoading");
	}

	private void _LoadingStop()
	{
		// Only the NGUI indicator is hidden here; the overlay keeps its current alpha and active
		// state.
		StopCoroutine ("ILoading");

		if( type == Type.tk2d)
		{
		}
		else if( type == Type.NGUI)
		{
			if( nowloading != null)
			{
				MyException.SetActive(nowloading, false);
			}
			if( nowloading_label != null)
			{
				MyException.SetActive(nowloading_label, false);
			}
			if( nowloading_dot != null)
			{
				nowloading_dot.text = string.Empty;
			}
		}
	}

	IEnumerator ILoading( )
	{
		if( type == Type.tk2d)
		{
			MyException.SetActive(tk2d, true);
			MyException.SetColor(tk2d, 1);
		}
		else if( type == Type.NGUI)
		{
			MyException.SetActive(ngui, true);
			MyException.SetColor(ngui, 1);

			if( nowloading != null)
			{
				MyException.SetActive(nowloading, true);
			}
			if( nowloading_label != null)
			{
				MyException.SetActive(nowloading_label, true);
			}
		}

		// Count rises every frame, and a dot is added on multiples of 5. From an empty label,
		// frames 5, 10, 15 and 20 show one to four dots; frame 25 makes five, which is cleared at
		// once.
		int count = 1;
		// Runs until _LoadingStop stops it by name.
		while(true)
		{
			if( type == Type.tk2d)
			{
			}
			else if( type == Type.NGUI)
			{
				if( nowloading != null || nowloading_label != null)
				{
					if( nowloading_dot != null)
					{
						if( count % 5 == 0)
						{
							nowloading_dot.text += ".";
							if( nowloading_dot.text.Length >= 5)
							{
								nowloading_dot.text = string.Empty;
							}
						}
					}
				}
				count++;
			}
			yield return null;
		}
	}

	public IEnumerator Brightly( float interval)
	{
		if( type == Type.tk2d)
		{
			MyException.SetActive(tk2d, true);
			MyException.SetColor(tk2d, 1);
		}
		else if( type == Type.NGUI)
		{
			MyException.SetActive(ngui, true);
			MyException.SetColor(ngui, 1);
		}
		yield return null;
		
		// A loading indicator started during the dark phase is stopped before the overlay fades
		// out.
		_LoadingStop ();

		var time = 0.0f;
		int count =1;
		while( time <= interval)
		{
				time += Time.deltaTime;
				// Mirrors Darkly's timing, with alpha going from 1 to 0 and clamped the same way.
				var alpha = Mathf.Lerp( 1.0f, 0.0f, time / interval);

				
				if( type == Type.tk2d)
				{
					MyException.SetColor(tk2d, alpha);
				}
				else if( type == Type.NGUI)
				{
					MyException.SetColor(ngui, alpha);
				}

			yield return null;
		}
		
		if( type == Type.tk2d)
		{
			// Ends fully transparent and deactivated, so the overlay no longer covers the screen.
			MyException.SetColor(tk2d, 0);
			MyException.SetActive(tk2d, false);
		}
		else if( type == Type.NGUI)
		{
			MyException.SetColor(ngui, 0);
			MyException.SetActive(ngui, false);
		}
		yield return null;
	}
}
