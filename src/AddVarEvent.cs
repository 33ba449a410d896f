/*
 * Adds addValue to story variable id, then clamps the result into [min, max], which default to
 * -30000 and 30000.
 */
using UnityEngine;
using System.Collections;

public class AddVarEvent : MonoBehaviour
{
	public static void Start(EventUnit eu, Pointer p , bool isLoad = false) {

		
		Hashtable tab = eu.GetArgsTable();
		
		int id=EventUnit.GetTabInt(tab,"id",0);
		
		int addValue=EventUnit.GetTabInt(tab,"addValue",0);

		int min=EventUnit.GetTabInt(tab,"min",-30000);

		int max=EventUnit.GetTabInt(tab,"max",30000);


		Game.info.vars[id]+=addValue;


		// The clamp runs after the add: with max 30000, a value of 29990 plus 20 gives 30010,
		// which is then cut to 30000.
		if (Game.info.vars [id] > max) {
		
			Game.info.vars [id] = max;
		}

		if (Game.info.vars [id] < min) {
		
			Game.info.vars [id] = min;
		}


	}
}
