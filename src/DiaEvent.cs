/*
 * Posts one chat line into a contact's history, marks it unread and beeps. Outside loading it also
 * refreshes the list and message panels, saves on "tip" lines and records this pointer on the
 * contact.
 */
using UnityEngine;
using System.Collections;

public class DiaEvent 
{

	public static void Start(EventUnit eu, Pointer p , bool isLoad = false) {
		
		Hashtable tab = eu.GetArgsTable();

		string role=EventUnit.GetTabString(tab,"role","没有人");

		string str=EventUnit.GetTabString(tab,"str","没有内容对话个毛线！");

		string type=EventUnit.GetTabString(tab,"type","friend");

		MsgInfo m=new MsgInfo();

		FriendInfo f=Game.info.GetFriendInfo(role);

		if(f==null)
		{
			Debug.Log("DiaEvent.Load 错误 没找到friendInfo"+role); 
			return;
		}


		// Any other type leaves msgType at its default, friend.
		if (type == "friend") {
		
			m.msgType = MsgInfo.MsgType.friend;
		}
		else if (type == "self") {
			
			m.msgType = MsgInfo.MsgType.self;
		}
		else if (type == "time") {
			
			m.msgType = MsgInfo.MsgType.time;
		}
		else if (type == "tip") {
			
			m.msgType = MsgInfo.MsgType.tip;
		}

		m.str=str;

		f.msgList.Add(m);

		f.hasUnRead=true;


		Game.audioMgr.PlayDiDi ();


		// With isLoad, only the data changes: no save, no UI update, and f.pointer keeps its old
		// value.
		if (isLoad == true) {
			return;
		}


		if (type == "tip") {

			Game.saveMgr.SaveGame();
		}

		Game.panelMgr.listPanel.Reflash();
		Game.panelMgr.msgPanel.AddItem(role,m);
		
		f.pointer=p;

	}
}
