/*
 * Stops the calling pointer, because Pointer.Update ignores any negative index.
 */
using UnityEngine;

public class EndEvent : MonoBehaviour
{

	public static void Start(EventUnit eu, Pointer p , bool isLoad = false) {

		p.index =-1;

	}

}
