/*
 * Plain serializable vector with three float fields, all zero by default.
 */
using System;
using UnityEngine;

[Serializable]
public class Vector3DataType
{
    public float X, Y, Z;
}
