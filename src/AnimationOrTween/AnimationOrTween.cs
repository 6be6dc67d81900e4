/*
 * Enumerations for tween playback direction, enable and disable handling, and input triggers;
 * Reverse and Forward carry the signs -1 and +1.
 */
namespace AnimationOrTween {
public enum Direction { Reverse = -1, Toggle = 0, Forward = 1, }

public enum EnableCondition {
	DoNothing = 0,
	EnableThenPlay = 1,
}

public enum DisableCondition {
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}

public enum Trigger {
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
