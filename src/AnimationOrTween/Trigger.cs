using UnityEngine;

namespace AnimationOrTween {
/// <summary>
/// Which kind of event will start the animation.
/// </summary>

public enum Trigger
{
	/// <summary>
	/// The True and False variants fire only on the matching state of the paired event.
	/// </summary>
	OnClick,
	OnHover,
	OnPress,
	OnHoverTrue,
	OnHoverFalse,
	OnPressTrue,
	OnPressFalse,
	OnActivate,
	OnActivateTrue,
	OnActivateFalse,
	OnDoubleClick,
	OnSelect,
	OnSelectTrue,
	OnSelectFalse,
}
}
