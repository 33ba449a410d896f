/*
 * Appends an unread status post, with its author, text and display time, to Game.info.moodList,
 * then refreshes the contact list.
 */
using UnityEngine;
using System.Collections;

public class MoodEvent : MonoBehaviour
{

	public static void Start(EventUnit eu, Pointer p , bool isLoad = false) {

		Hashtable tab = eu.GetArgsTable();
		
		string role=EventUnit.GetTabString(tab,"role","王小明");

		string str=EventUnit.GetTabString(tab,"str","朋友圈的内容");

		string time=EventUnit.GetTabString(tab,"time","第一天");

		MoodInfo m=new MoodInfo ();

		m.name = role;

		m.str = str;

		m.time = time;

		m.read = false;

		Game.info.moodList.Add (m);

		// While loading, posts are rebuilt with no UI refresh.
		if (isLoad == true) {
			return;
		}


		Game.panelMgr.listPanel.Reflash();


	}
}
