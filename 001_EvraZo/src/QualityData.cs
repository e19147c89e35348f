/*
 * Serializable quality settings record. A new object starts with render scale 1 and FPS 60, the
 * integer fields at 0 and both flags false.
 */
using System;
using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[Token(Token = "0x2000069")]
[Serializable]
public class QualityData : BaseData
{
	[Token(Token = "0x4000207")]
	[FieldOffset(Offset = "0x28")]
	public int AntiAlising;

	[Token(Token = "0x4000208")]
	[FieldOffset(Offset = "0x2C")]
	public float RenderScale;

	[Token(Token = "0x4000209")]
	[FieldOffset(Offset = "0x30")]
	public int FPS;

	[Token(Token = "0x400020A")]
	[FieldOffset(Offset = "0x34")]
	public bool IsFirstInstall;

	[Token(Token = "0x400020B")]
	[FieldOffset(Offset = "0x35")]
	public bool IsVeryLowQuality;

	[Token(Token = "0x400020C")]
	[FieldOffset(Offset = "0x38")]
	public int FpsCalculateStartSecond;

	[Token(Token = "0x400020D")]
	[FieldOffset(Offset = "0x3C")]
	public int FpsCalculateEndSecond;

	[Token(Token = "0x6000295")]
	[Address(RVA = "0x204B284", Offset = "0x204B284", VA = "0x204B284")]
	public QualityData()
	{
		RenderScale = 1f;
		FPS = 60;
	}
}
