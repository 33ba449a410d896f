/*
 * A conditional jump: it compares story variable id with cmpValue, using the operator named in
 * opration, and moves the caller to mark to if the test holds or to elseto if it does not.
 */
using UnityEngine;
using System.Collections;

public class ValGotoEvent : MonoBehaviour
{

	public static void Start(EventUnit eu, Pointer p , bool isLoad = false) {
		
		Hashtable tab = eu.GetArgsTable();
		
		string to=EventUnit.GetTabString(tab,"to","错误的标记");

		string elseto=EventUnit.GetTabString(tab,"elseto","错误的标记");

		int id=EventUnit.GetTabInt(tab,"id",0);

		int cmpValue=EventUnit.GetTabInt(tab,"cmpValue",0);

		string opration=EventUnit.GetTabString(tab,"opration","等于");


		int index = -1;


		
		// id must be below vars.Count.
		int val= Game.info.vars[id];

		// Example: with vars[2] = 5 and cmpValue = 5, "等于" and "大于等于" pick to, while "大于" picks
		// elseto.
		if (opration == "等于") {

			if(val==cmpValue){
				
				index=MarkEvent.GetMarkIndex (to);
				
			}else{
				
				index=MarkEvent.GetMarkIndex (elseto);
				
			}
		
		} else if(opration =="大于"){
		
			if(val>cmpValue){
				
				index=MarkEvent.GetMarkIndex (to);
				
			}else{
				
				index=MarkEvent.GetMarkIndex (elseto);
				
			}

		}else if(opration =="大于等于"){
			
			if(val>=cmpValue){
				
				index=MarkEvent.GetMarkIndex (to);
				
			}else{
				
				index=MarkEvent.GetMarkIndex (elseto);
				
			}
			
		}else if(opration =="小于"){
			
			if(val<cmpValue){
				
				index=MarkEvent.GetMarkIndex (to);
				
			}else{
				
				index=MarkEvent.GetMarkIndex (elseto);
				
			}			
			
		}else if(opration =="小于等于"){
			
			if(val<=cmpValue){
				
				index=MarkEvent.GetMarkIndex (to);
				
			}else{
				
				index=MarkEvent.GetMarkIndex (elseto);
				
			}			
		}




		// An unrecognised operator, or a missing mark, leaves index at -1 and stops the pointer.
		p.index = index;
	}

}
