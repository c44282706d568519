using UnityEngine;

namespace AnimationOrTween {
/// <summary>
/// What to do with the animation once it finishes (when played forward).
/// </summary>

public enum DisableCondition
{
	/// <summary>
	/// The sign matches Direction, so each value pairs with the play direction that disables it.
	/// </summary>
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}
}
