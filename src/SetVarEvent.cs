/*
 * Overwrites story variable id with value, with none of AddVarEvent's clamping; id must be below
 * vars.Count.
 */
using UnityEngine;
using System.Collections;

public class SetVarEvent : MonoBehaviour
{

	public static void Start(EventUnit eu, Pointer p , bool isLoad = false) {
		
		Hashtable tab = eu.GetArgsTable();
		
		int id=EventUnit.GetTabInt(tab,"id",0);
		
		int value=EventUnit.GetTabInt(tab,"value",0);

		Game.info.vars [id] = value;
		
	}

	
}
