using UnityEngine;

namespace AnimationOrTween {
/// <summary>
/// What to do when the buttons are re-enabled after running an animation.
/// </summary>

public enum EnableCondition
{
	/// <summary>
	/// No automatic action on enable.
	/// </summary>

	DoNothing = 0,

	/// <summary>
	/// Enables the game objects first and then begins the animation(s).
	/// </summary>

	EnableThenPlay = 1,

	/// <summary>
	/// Will continue animation where it was left, ignoring object's disabled state.
	/// </summary>

	IgnoreDisabledState = 2,
}
}
