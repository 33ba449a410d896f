/*
 * Offers a two-way choice. Start stores the options and the pointer on the contact, shows them and
 * pauses the pointer. OnSelect, called from the UI or replayed on load, posts the chosen text as
 * the player's line and clears the options; unless loading, it then jumps to to1 or to2 and saves.
 */
using UnityEngine;
using System.Collections;

public class SelEvent
{
	public static void Start(EventUnit eu, Pointer p , bool isLoad = false) {
		
		Hashtable tab = eu.GetArgsTable();
		
		string role=EventUnit.GetTabString(tab,"role","没有人");


		string sel1=EventUnit.GetTabString(tab,"sel1","没有选项1");

		string sel2=EventUnit.GetTabString(tab,"sel2","没有选项2");


		FriendInfo f=Game.info.GetFriendInfo(role);
		
		// With no such contact, waitSel stays false, so the pointer simply moves on past the
		// choice.
		if(f==null)
		{
			Debug.Log("SelEvent.Start 错误 没找到friendInfo"+role); 
			return;
		}

		f.pointer=p;

		f.sel1 = sel1;

		f.sel2 = sel2;


		if (isLoad == true) {
			return;
		}


		Game.panelMgr.msgPanel.ReflashOption (f,role);



	

		p.waitSel = true;
		


	}

	public static void OnSelect(string role,int sel,bool isLoad = false)
	{
		FriendInfo f = Game.info.GetFriendInfo (role);
		
		if(f==null)
		{
			Debug.Log("SelEvent.OnSelect 错误 没找到friendInfo "+role); 
			return;
		}

		Pointer p = f.pointer;


		if (p == null) {
			
			Debug.Log("SelEvent.OnSelect 错误 p == null "+role); 
			return;
		}



		// 这事件没有在等待选项 或读档选择

		if (p.waitSel == false && isLoad == false) {
			return;
		}


		if (p.index < 0) {
			return;
		}

		
		
		if(p.index>=Game.eventMgr.list.Count)
		{
			Debug.Log("SelEvent.OnSelect index > list.Count");
			return;
		}



		// The pointer must still be on the choice command, because its args supply the echoed text
		// and the jump targets.
		EventUnit eu = Game.eventMgr.list [p.index];
		
		Hashtable tab = eu.GetArgsTable();
		
		string sel1=EventUnit.GetTabString(tab,"sel1","没有选项1");
		
		string sel2=EventUnit.GetTabString(tab,"sel2","没有选项2");
		
		string to1=EventUnit.GetTabString(tab,"to1","错误标记");
		
		string to2=EventUnit.GetTabString(tab,"to2","错误标记");

		// sel1txt and sel2txt default to the option labels, so the posted line can differ from the
		// button text.
		string sel1txt=EventUnit.GetTabString(tab,"sel1txt",sel1);
		
		string sel2txt=EventUnit.GetTabString(tab,"sel2txt",sel2);


		MsgInfo m=new MsgInfo();
		
	
		
		if (sel == 0) {
			m.str = sel1txt;
		} else {

			m.str = sel2txt;

		}

		m.msgType = MsgInfo.MsgType.self;
		f.msgList.Add (m);


		f.sel1 = string.Empty;

		f.sel2 = string.Empty;


		Game.panelMgr.msgPanel.ReflashOption (f, role);



		if (isLoad == true) {

			return;
		}


		int index = -1; 
		
		if (sel == 0) {

			index=MarkEvent.GetMarkIndex(to1);

		} else {



			index=MarkEvent.GetMarkIndex(to2);


		}
		
		// A missing mark gives -1, which stops this pointer.
		p.index = index;
		
		p.waitSel = false;
		
		// Resetting time makes the pointer wait the default time on the target mark before it
		// advances.
		p.time = Game.eventMgr.GetTimeStamp();


		Game.panelMgr.listPanel.Reflash();
		Game.panelMgr.msgPanel.AddItem(role,m);


		Game.saveMgr.SaveGame ();
	}

	

}
