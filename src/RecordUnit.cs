/*
 * Serializable holder of three integer fields, stored by Unity's serializer.
 */
using System;
using UnityEngine;

[Serializable]
public class RecordUnit
{
    public int pointerID;
    public int index;
    public int arg;
}
