/*
 * Marks are commands that do nothing and serve as jump targets. GetMarkIndex scans the script for
 * the first mark command whose mark arg matches and returns its index, or -1 if none matches.
 */
using UnityEngine;
using System.Collections;

public class MarkEvent 
{
	public static void Start(EventUnit eu, Pointer p , bool isLoad = false) {
		
	}

	public static int GetMarkIndex(string markName)
	{
		

		for (int i=0; i<Game.eventMgr.list.Count; i++) {
			
			EventUnit eu=Game.eventMgr.list [i];
			
			if(eu.cmd=="标记")
			{
				
				Hashtable tab = eu.GetArgsTable();
				
				string mark=EventUnit.GetTabString(tab,"mark","错误标记");

				if(mark==markName)
				{
					
					
					return i;
					
				}
				
				
				
			}
			
		}

		Debug.Log ("MarkEvent.GetMarkIndex 找不到标记 " + markName);

		return -1;
	}

}
