/*
 * Switches the background music to bgClip[id]; an id outside that array throws.
 */
using UnityEngine;
using System.Collections;

public class musicEvent : MonoBehaviour
{

	public static void Start(EventUnit eu, Pointer p , bool isLoad = false) {
		
		Hashtable tab = eu.GetArgsTable();

		int id=EventUnit.GetTabInt(tab,"id",0);

		Game.audioMgr.PlayMusic (id);

	}
}
