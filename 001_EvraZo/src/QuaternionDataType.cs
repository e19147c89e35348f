using System;

[Serializable]
public class QuaternionDataType
{
	public float X;
	public float Y;
	public float Z;
	public float W;
}
