/*
 * Cycles through this object's children, showing one at a time every interval seconds. Init must
 * run first to collect the children, Hide turns them all off and pauses the cycle, and Show
 * resumes from the current index.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewMsgAnimatoon : MonoBehaviour
{
	
	public float interval=0.2f;
	public int index;
	public bool isHide;
	
	List<GameObject> list=new List<GameObject>();

	float lastTime;


	public void Show()
	{
		isHide = false;
	}

	public void Hide()
	{

		for (int i=0; i<list.Count; i++) {
			
			list[i].SetActive(false);
		}
		
		isHide = true;
	}

	public void Init()
	{
		
		list.Clear ();
		
		for (int i=0; i<this.transform.childCount; i++) {
			
			list.Add(this.transform.GetChild(i).gameObject);
		}
		
		index=0;
		
	}
	
	
	

	
	// Update is called once per frame
	void Update ()
	{

		if (isHide == true) {
			
			return;
	
		}
		
		if (Time.time - lastTime > interval) {
			lastTime=Time.time;
			
			for (int i=0; i<list.Count; i++) {
				
				
				if(i==index){
					list[i].SetActive(true);
				}else{
					
					list[i].SetActive(false);
				}
				
			}
			
			
			// Wraps after the last child, so with three children the index runs 0, 1, 2, 0.
			index++;
			if(index>=list.Count)
			{
				index=0;
			}
		}
	}
}
