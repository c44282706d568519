using UnityEngine;

namespace AnimationOrTween {
/// <summary>
/// Animation direction or destination.
/// </summary>

public enum Direction
{
	/// <summary>
	/// The values are signed so that the direction can be used as a playback multiplier.
	/// </summary>
	Reverse = -1,
	Toggle = 0,
	Forward = 1,
}
}
