/*
 * Runs the add-contact command: it builds a FriendInfo from the role and face args, appends it to
 * Game.info.list and, outside loading, refreshes the contact list and shows a tip naming the new
 * contact.
 */
using UnityEngine;
using System.Collections;

public class AddFriendEvent : MonoBehaviour
{
	public static void Start(EventUnit eu, Pointer p , bool isLoad = false) {
		
		Debug.Log ("进入 添加好友");

		Hashtable tab = eu.GetArgsTable();
		
		string role=EventUnit.GetTabString(tab,"role","王小明");
		
		int face=EventUnit.GetTabInt(tab,"face",0);
		
		// Contact names must stay unique because GetFriendInfo returns the first match, so a
		// repeat is logged and skipped.
		if(Game.info.GetFriendInfo(role)!=null)
		{
			Debug.Log("AddFriendEvent.Start 错误 已经有好友"+role); 
			return;
		}
		
		FriendInfo info=new FriendInfo();
		
		info.name=role;
		info.faceID=face;

		Game.info.list.Add(info);

		// While loading, contacts are rebuilt with no UI refresh.
		if (isLoad == true) {
			return;
		}

		Game.panelMgr.listPanel.Reflash();


		string tips =  "【"+ role+"】添加你为好友！" ;
		Game.panelMgr.tipPanel.Open(tips);







	}
}
