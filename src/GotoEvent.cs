/*
 * Moves pointer id (by default the caller) to the named mark's index, which starts an idle
 * pointer; a missing mark gives -1, which stops it.
 */
using UnityEngine;
using System.Collections;

public class GotoEvent 
{
	public static void Start(EventUnit eu, Pointer p , bool isLoad = false) {
		
		Hashtable tab = eu.GetArgsTable();
		
		string to=EventUnit.GetTabString(tab,"to","错误的标记");
	
		int id=EventUnit.GetTabInt(tab,"id",p.id);

		Pointer p2=Game.eventMgr.pointers [id];

		p2.index = MarkEvent.GetMarkIndex (to);

	}
}
