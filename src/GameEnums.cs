/*
 * Shared enums; PeiceNum values equal the counts they name, and VoiceMode fixes Girl at 0, Boy at
 * 1 and Dinosaur at 2.
 */
using UnityEngine;

public enum ButtonState {
	normal,
	hover,
	armed,
}

public enum GameMode {
	FullColor,
	Line,
	Silhouette,
}

public enum PeiceNum {
	Six = 6,
	Three = 3,
	Two = 2,
}

public enum PeicePosition {
	Top,
	TopMid,
	Middle,
	BotMid,
	Bottom,
}

public enum TransformType {
	Position_X,
	Position_Y,
	Position_Z,
	Rotation_X,
	Rotation_Y,
	Rotation_Z,
	Scale_X,
	Scale_Y,
	Scale_Z,
}

public enum VoiceMode {
	Boy = 1,
	Girl = 0,
	Dinosaur = 2,
}
