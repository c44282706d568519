/*
 * Keeps a UI time step that ignores Time.timeScale; Init seeds it, and Update must be called each
 * frame for it to change.
 */
using UnityEngine;

/// <summary>
/// timeScaleに左右されないUI用の経過時間
/// </summary>
public static class tk2dUITime
{
	private static double lastRealTime;
	private static float _deltaTime = 1.0f / 60.0f;

	public static float deltaTime
	{
		get
		{
			return _deltaTime;
		}
	}

	public static void Init()
	{
		lastRealTime = Time.realtimeSinceStartup;
		_deltaTime = Time.maximumDeltaTime;
	}

	public static void Update()
	{
		float realTime = Time.realtimeSinceStartup;
		if (Time.timeScale < 0.001f) {
			// 停止中は実時間から求める
			_deltaTime = Mathf.Min (1.0f / 15.0f, (float)(realTime - lastRealTime));
		} else {
			// For example, at timeScale 0.5 a scaled step of 0.01 s gives 0.02 s.
			_deltaTime = Time.deltaTime / Time.timeScale;
		}
		lastRealTime = realTime;
	}
}
