/*
 * Bundles the game info, a pointer list and an int-to-int wait map for saving.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class saveContent {
    public Info info;
    public List<Pointer> pointerList = new List<Pointer>();
    public Dictionary<int, int> waitList = new Dictionary<int, int>();
}
