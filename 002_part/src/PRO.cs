/*
 * Declares serializable enums with explicit integer values and no behaviour of their own. Unity
 * stores an enum field on a component or asset as its integer, so renumbering a member changes
 * what saved data maps to.
 */
using UnityEngine;

[System.Serializable]
public enum AAMode {
	FXAA2 = 0,
	FXAA1PresetA = 1,
	FXAA1PresetB = 2,
	NFAA = 3,
	SSAA = 4,
	DLAA = 5,
}

/// <summary>
/// Values 0 to 8 are contiguous, so code that steps through them by integer sees every action in
/// order.
/// </summary>
[System.Serializable]
public enum Action {
	none = 0,
	close = 1,
	close_GoToNextWindow = 2,
	close_GoToPreviousWindow = 3,
	GoToNextWindow = 4,
	GoToPreviousWindow = 5,
	GoToWindow = 6,
	close_GoToWindow = 7,
	close_MenuManager = 8,
}

[System.Serializable]
public enum Aligments {
	none = 0,
	center_center = 1,
	center_up = 2,
	center_down = 3,
	left_center = 4,
	left_up = 5,
	left_down = 6,
	right_center = 7,
	right_up = 8,
	right_down = 9,
	center_x = 10,
	center_y = 11,
	left = 12,
	right = 13,
	up = 14,
	down = 15,
}

/// <summary>
/// Shares its numbering with ShaftsScreenBlendMode: Screen is 0 and Add is 1 in both.
/// </summary>
[System.Serializable]
public enum BloomScreenBlendMode {
	Screen = 0,
	Add = 1,
}

/// <summary>
/// Starts at 1, not 0; BackgroundAndForeground is 3, which equals the sum of Background and
/// Foreground.
/// </summary>
[System.Serializable]
public enum BokehDestination {
	Background = 1,
	Foreground = 2,
	BackgroundAndForeground = 3,
}

[System.Serializable]
public enum CharacterState {
	Idle = 0,
	Walking = 1,
	Trotting = 2,
	Running = 3,
	Jumping = 4,
}

[System.Serializable]
public enum ColorCorrectionMode {
	Simple = 0,
	Advanced = 1,
}

[System.Serializable]
public enum Dof34QualitySetting {
	OnlyBackground = 1,
	BackgroundAndForeground = 2,
}

/// <summary>
/// Values skip 3: Low is 1, High is 2 and VeryHigh is 4, so a cast integer of 3 names no member.
/// </summary>
[System.Serializable]
public enum DofBlurriness {
	Low = 1,
	High = 2,
	VeryHigh = 4,
}

/// <summary>
/// Starts at 2 and runs to 4, so the default value 0 of an uninitialised field matches no member.
/// </summary>
[System.Serializable]
public enum DofResolution {
	High = 2,
	Medium = 3,
	Low = 4,
}

[System.Serializable]
public enum EdgeDetectMode {
	Thin = 0,
	Thick = 1,
}

[System.Serializable]
public enum LensflareStyle34 {
	Ghosting = 0,
	Anamorphic = 1,
	Combined = 2,
}

[System.Serializable]
public enum MovementTransferOnJump {
	None = 0,
	InitTransfer = 1,
	PermaTransfer = 2,
	PermaLocked = 3,
}

[System.Serializable]
public enum ShaftsScreenBlendMode {
	Screen = 0,
	Add = 1,
}

[System.Serializable]
public enum StartAnimation {
	none = 0,
	move_from_right = 1,
	move_from_left = 2,
	move_from_top = 3,
	move_from_bottom = 4,
}

[System.Serializable]
public enum SunShaftsResolution {
	Low = 0,
	Normal = 1,
	High = 2,
}

[System.Serializable]
public enum TweakMode34 {
	Basic = 0,
	Complex = 1,
}
