/*
 * Serializable settings record. It holds sound, music and vibration toggles, camera values, a
 * level-order string and a restored-products flag. Most camera values come in pairs, a live field
 * next to a field of the same name ending in Default, such as FreeCameraSpeed and
 * FreeCameraSpeedDefault. The parameterless constructor sets only the three toggles.
 */
using System;
using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[Token(Token = "0x2000073")]
[Serializable]
public class SettingsData : BaseData
{
	[Token(Token = "0x400026A")]
	[FieldOffset(Offset = "0x28")]
	public bool Sounds;

	[Token(Token = "0x400026B")]
	[FieldOffset(Offset = "0x29")]
	public bool Musics;

	[Token(Token = "0x400026C")]
	[FieldOffset(Offset = "0x2A")]
	public bool Vibration;

	[Token(Token = "0x400026D")]
	[FieldOffset(Offset = "0x2B")]
	public bool IsRemoteActive;

	/// <summary>
	/// Camera float fields keep the language default of 0 until something assigns them or loaded
	/// data fills them.
	/// </summary>
	[Token(Token = "0x400026E")]
	[FieldOffset(Offset = "0x2C")]
	public float CameraMoveMin;

	[Token(Token = "0x400026F")]
	[FieldOffset(Offset = "0x30")]
	public float CameraMoveMax;

	[Token(Token = "0x4000270")]
	[FieldOffset(Offset = "0x34")]
	public float FreeCameraCameraMoveFactor;

	[Token(Token = "0x4000271")]
	[FieldOffset(Offset = "0x38")]
	public float FreeCameraCameraMoveFactorDefault;

	[Token(Token = "0x4000272")]
	[FieldOffset(Offset = "0x3C")]
	public float FreeCameraMoveFactor;

	[Token(Token = "0x4000273")]
	[FieldOffset(Offset = "0x40")]
	public float FreeCameraMoveFactorDefault;

	[Token(Token = "0x4000274")]
	[FieldOffset(Offset = "0x44")]
	public float FreeCameraSpeed;

	[Token(Token = "0x4000275")]
	[FieldOffset(Offset = "0x48")]
	public float FreeCameraSpeedDefault;

	[Token(Token = "0x4000276")]
	[FieldOffset(Offset = "0x50")]
	public Vector3DataType FreeCameraPositionOffset;

	[Token(Token = "0x4000277")]
	[FieldOffset(Offset = "0x58")]
	public Vector3DataType FreeCameraPositionOffsetDefault;

	[Token(Token = "0x4000278")]
	[FieldOffset(Offset = "0x60")]
	public Vector3DataType FreeCameraAngles;

	[Token(Token = "0x4000279")]
	[FieldOffset(Offset = "0x68")]
	public Vector3DataType FreeCameraAnglesDefault;

	[Token(Token = "0x400027A")]
	[FieldOffset(Offset = "0x70")]
	public Vector3DataType TargetCameraPosOffset;

	[Token(Token = "0x400027B")]
	[FieldOffset(Offset = "0x78")]
	public Vector3DataType TargetCameraPosOffsetDefault;

	[Token(Token = "0x400027C")]
	[FieldOffset(Offset = "0x80")]
	public Vector3DataType TargetCameraLookOffset;

	[Token(Token = "0x400027D")]
	[FieldOffset(Offset = "0x88")]
	public Vector3DataType TargetCameraLookOffsetDefault;

	[Token(Token = "0x400027E")]
	[FieldOffset(Offset = "0x90")]
	public float TargetCameraFollowSpeed;

	[Token(Token = "0x400027F")]
	[FieldOffset(Offset = "0x94")]
	public float TargetCameraFollowSpeedDefault;

	[Token(Token = "0x4000280")]
	[FieldOffset(Offset = "0x98")]
	public float TargetCameraLookSpeed;

	[Token(Token = "0x4000281")]
	[FieldOffset(Offset = "0x9C")]
	public float TargetCameraLookSpeedDefault;

	/// <summary>
	/// Not set by the parameterless constructor, so it stays null until it is assigned or loaded.
	/// </summary>
	[Token(Token = "0x4000282")]
	[FieldOffset(Offset = "0xA0")]
	public string RemoteLevelOrder;

	/// <summary>
	/// Starts false in a new object because no constructor shown sets it.
	/// </summary>
	[Token(Token = "0x4000283")]
	[FieldOffset(Offset = "0xA8")]
	public bool IsRestoredProducts;

	[Token(Token = "0x60002A0")]
	[Address(RVA = "0x204BB1C", Offset = "0x204BB1C", VA = "0x204BB1C")]
	public SettingsData()
	{
		// New settings start with sound, music and vibration switched on. Every other field keeps
		// its language default.
		Sounds = true;
		Musics = true;
		Vibration = true;
	}

	[Token(Token = "0x60002A1")]
	[Address(RVA = "0x204B2C8", Offset = "0x204B2C8", VA = "0x204B2C8")]
	public SettingsData(float freeCameraCameraMoveFactor, float freeCameraMoveFactor, Vector3 freeCameraPositionOffset, Vector3 freeCameraAngles, float freeCameraSpeed, Vector3 targetCameraPosOffset, Vector3 targetCameraLookOffset, float targetCameraFollowSpeed, float targetCameraLookSpeed)
	{
	}
}
