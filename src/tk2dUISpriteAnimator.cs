/*
 * Advances sprite animations in LateUpdate by the UI time step from tk2dUITime.
 */
using UnityEngine;

/// <summary>
/// UI用の時間で再生するスプライトアニメーター
/// </summary>
[AddComponentMenu("2D Toolkit/UI/Core/tk2dUISpriteAnimator")]
public class tk2dUISpriteAnimator : tk2dSpriteAnimator
{
	public override void LateUpdate()
	{
		UpdateAnimation (tk2dUITime.deltaTime);
	}
}
