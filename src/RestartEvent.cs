/*
 * Wipes all progress through ReStartSeting and reopens the contact list.
 */
using UnityEngine;

public class RestartEvent : MonoBehaviour
{
	public static void Start(EventUnit eu, Pointer p , bool isLoad = false) {


		Game.eventMgr.ReStartSeting ();
		
		Game.panelMgr.listPanel.Open ();
		

	}
}
