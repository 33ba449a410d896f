/*
 * One status post; read drives hasUnreadMood and is set by ReadAllMood.
 */
using UnityEngine;
using System;

[Serializable]
public class MoodInfo
{

	public string name = "张潇";

	public int faceID;


	public string str=string.Empty;
	
	public string time=string.Empty;

	public bool read = false;

}
