/*
 * Runs when a wait command starts: it may send a phone notification and then saves; the waiting
 * itself happens in Pointer.Update.
 */
using UnityEngine;
using System.Collections;

public class WaitEvent : MonoBehaviour
{

	public static void Start(EventUnit eu, Pointer p , bool isLoad = false) {
		
		Hashtable tab = eu.GetArgsTable();


		int t=EventUnit.GetTabInt(tab,"notifyTime",-143);

		// -143 marks notifyTime as absent, so waitTime is used instead, truncated: 90.7 becomes
		// 90.
		if (t == -143) {

			t=(int)EventUnit.GetTabFloat(tab,"waitTime",1f);
		}

		string name=EventUnit.GetTabString(tab,"notifyName",string.Empty);

		string str=EventUnit.GetTabString(tab,"notifyStr",string.Empty);

		
		if (str != string.Empty) {
			Notification.Send(name,str,t);
		}

		Game.saveMgr.SaveGame();

	}

}
