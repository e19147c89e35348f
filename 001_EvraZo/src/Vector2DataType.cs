/*
 * Serializable class holding two public floats, X and Y, so the pair can be stored as plain fields
 * in serialized data.
 */
using System;
using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[Token(Token = "0x2000071")]
[Serializable]
public class Vector2DataType
{
	[Token(Token = "0x4000265")]
	[FieldOffset(Offset = "0x10")]
	public float X;

	[Token(Token = "0x4000266")]
	[FieldOffset(Offset = "0x14")]
	public float Y;

	[Token(Token = "0x600029E")]
	[Address(RVA = "0x204BAD8", Offset = "0x204BAD8", VA = "0x204BAD8")]
	public Vector2 GetVector2()
	{
		return default(Vector2);
	}
}
