/*
 * A base type whose virtual CheckForwardCondition hook does nothing unless overridden.
 */
using UnityEngine;
using System.Collections;

public class EventBase{


	public virtual void CheckForwardCondition(Pointer p, Hashtable args){
	
	}

}
