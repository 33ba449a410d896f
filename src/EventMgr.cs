/*
 * Owns the script (list) and the ten pointers that walk it. Every 0.5 seconds, unless a tip, text
 * or teach panel is open, each pointer steps in list order. Start resets the state and then loads
 * the save over it, quitting saves, and two debug buttons toggle skipping waits and text.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class EventMgr : MonoBehaviour
{
	public List<Pointer> pointers=new List<Pointer>();
	
	public List<EventUnit> list=new List<EventUnit>();

	public bool isRestart=true;
	public bool isDebug = true;
	public bool debugSkipWait = false;
	public bool skipTextPanel = false;

	float lastUpdateTime;

	void OnGUI()
	{
		
		if (isDebug == false) {
			return;
		}
		

		if (GUI.Button (new Rect (Screen.width - 200, 50, 200, 50), "跳过等待")) {
			debugSkipWait=!debugSkipWait;
		}

		if (GUI.Button (new Rect (Screen.width - 200, 120, 200, 50), "跳过文字")) {
			skipTextPanel=!skipTextPanel;
			
		}

	}




	/// <summary>
	/// Returns whole Unix seconds, since Convert.ToInt64 rounds the fraction, so every wait
	/// comparison in Pointer works in one-second steps.
	/// </summary>
	public long GetTimeStamp()
	{  
		return Convert.ToInt64((DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);  
		
	}

	public void ReStartSeting()
	{
		Game.info = new Info ();

		pointers.Clear ();
		

		// Creates twenty zeroed variables, so variable ids in commands must stay within 0 to 19.
		for (int i=0; i<20; i++) {
			Game.info.vars.Add(0);
		}

		for (int i=0; i<10; i++) {
		
			Pointer p=new Pointer();

			p.id=i;

			p.index=-1;

			
			pointers.Add(p);
		}
		
		// Only pointer 0 starts, at the first event; the other nine stay idle at -1 until a jump
		// gives them an index.
		pointers [0].index = 0;
		Game.panelMgr.listPanel.Open (false);
	}
	
	// Use this for initialization
	void Start ()
	{

		Game.panelMgr.CloseAll ();
		
		Game.panelMgr.titlePanel.Open (true);
		
		ReStartSeting ();
		Game.saveMgr.LoadGame ();


		Game.panelMgr.listPanel.Reflash ();
	}
	
	// Update is called once per frame
	void Update ()
	{

	
		if (Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown (KeyCode.Home) ) {
		
			OnApplicationQuit();
			Application.Quit();
			return;

		}

		// debugSkipWait shrinks the throttle so that pointers step about once per frame.
		float waitTime=0.5f;
		
		if (debugSkipWait == true) {
			waitTime = 0.0001f;
		}
		
		if (Time.time - lastUpdateTime < waitTime) {
			return;
		}

		
		if (Game.panelMgr.tipPanel.isShowingTip == true) {
			return;
		}

		if (Game.panelMgr.textPanel.isShowingText == true) {
			return;
		}

		if (Game.panelMgr.teachPanel.isShowingTeach == true) {
			return;
		}

		lastUpdateTime = Time.time;

		for (int i=0; i<pointers.Count;i++) {
			
			pointers [i].Update ();
			
			
		}
	}


	void OnApplicationQuit()
	{
		Game.saveMgr.SaveGame();

	}
}
