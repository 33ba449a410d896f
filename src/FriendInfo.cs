/*
 * One contact: chat history, unread flag, the pointer that last spoke or asked, and any pending
 * two-way choice, with empty sel1 and sel2 meaning none.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class FriendInfo
{
	public string name="张潇";

	public int faceID;

	public bool hasUnRead;

	public List<MsgInfo> msgList=new List<MsgInfo>();

	public Pointer pointer;

	public string sel1=string.Empty;
	
	public string sel2=string.Empty;


}
