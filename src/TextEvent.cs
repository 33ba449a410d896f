/*
 * Opens the text panel with str; all pointers pause while isShowingText is true.
 */
using UnityEngine;
using System.Collections;

public class TextEvent : MonoBehaviour
{

	public static void Start(EventUnit eu, Pointer p , bool isLoad = false) {

		Hashtable tab = eu.GetArgsTable();
		
		string str=EventUnit.GetTabString(tab,"str","没有|没有2");


		int id=EventUnit.GetTabInt(tab,"id",p.id);

		Game.panelMgr.textPanel.Open (str);

	}
}
