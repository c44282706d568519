// Stand-in for GoKit's Go.to tweens (no GoKit here): moves local position / scale linearly, then calls onComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoTweenConfig
{
	internal Vector3? position, scaleTo;
	internal bool positionRelative, scaleRelative;
	internal Action<AbstractGoTween> completeAction;

	public GoTweenConfig localPosition(Vector3 endValue, bool isRelative = false)
	{
		position = endValue; positionRelative = isRelative; return this;
	}

	public GoTweenConfig scale(Vector3 endValue, bool isRelative = false)
	{
		scaleTo = endValue; scaleRelative = isRelative; return this;
	}

	public GoTweenConfig onComplete(Action<AbstractGoTween> onComplete)
	{
		completeAction = onComplete; return this;
	}
}

public abstract class AbstractGoTween
{
	public float duration;
	public float elapsed;
	public bool isComplete;
}

public class GoTween : AbstractGoTween
{
	public Transform target;
	readonly GoTweenConfig config;
	bool started;
	Vector3 posFrom, posTo, scaleFrom, scaleTo;

	public GoTween(Transform target, float duration, GoTweenConfig config)
	{
		this.target = target; this.duration = duration; this.config = config;
	}

	// Advances by dt; true when finished.
	internal bool Step(float dt)
	{
		if (!started)
		{
			started = true;
			posFrom = target.localPosition; scaleFrom = target.localScale;
			if (config.position.HasValue) posTo = config.positionRelative ? posFrom + config.position.Value : config.position.Value;
			if (config.scaleTo.HasValue) scaleTo = config.scaleRelative ? scaleFrom + config.scaleTo.Value : config.scaleTo.Value;
		}
		elapsed += dt;
		float t = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1;
		if (config.position.HasValue) target.localPosition = t >= 1 ? posTo : posFrom + (posTo - posFrom) * t;
		if (config.scaleTo.HasValue) target.localScale = t >= 1 ? scaleTo : scaleFrom + (scaleTo - scaleFrom) * t;
		isComplete = t >= 1;
		return isComplete;
	}

	internal void Complete()
	{
		config.completeAction?.Invoke(this);
	}
}

// The runner lives on a "GoKit" object kept across scene loads; recreated if it was destroyed.
public class Go : MonoBehaviour
{
	static Go _instance;
	public readonly List<GoTween> tweens = new List<GoTween>();

	public static Go instance
	{
		get
		{
			if (_instance == null)
			{
				var go = new GameObject("GoKit");
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<Go>();
			}
			return _instance;
		}
	}

	public static GoTween to(Transform target, float duration, GoTweenConfig config)
	{
		var tween = new GoTween(target, duration, config);
		instance.tweens.Add(tween);
		return tween;
	}

	void Update()
	{
		foreach (var tween in tweens.ToArray())
		{
			if (tween.target == null) { tweens.Remove(tween); continue; }
			if (!tween.Step(Time.deltaTime)) continue;
			tweens.Remove(tween);
			tween.Complete();
		}
	}
}
