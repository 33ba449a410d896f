/*
 * Opens the teach panel for the given id; EventMgr pauses all pointers while it shows.
 */
using UnityEngine;
using System.Collections;

public class TeachEvent : MonoBehaviour
{

	public static void Start(EventUnit eu, Pointer p , bool isLoad = false) {
		
		Hashtable tab = eu.GetArgsTable();
		
		string id = EventUnit.GetTabString (tab, "id", "1");

		Game.panelMgr.teachPanel.Open (id);
 
		
	}
}
