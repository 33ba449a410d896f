/*
 * One chat line and its kind; a new MsgInfo has msgType friend, the first enum value.
 */
using UnityEngine;
using System;

[Serializable]
public class MsgInfo
{
	public string str="你好你好啊";


	
	public enum MsgType
	{
		friend,self,time,tip
	}
	
	public MsgType msgType;
	
	
	
}
