/*
 * A static access point to the managers. Awake finds the GameObject named "Game" and caches its
 * PanelMgr, EventMgr, SaveMgr, ResMgr and AudioMgr, so scripts running in Start or later reach
 * them through these fields. info holds the live story state, and ReStartSeting replaces it.
 */
using UnityEngine;

public class Game : MonoBehaviour
{
	public static Game instance;

	public static Info info=new Info();
	
	public static PanelMgr panelMgr;
	public static EventMgr eventMgr;
	public static SaveMgr saveMgr;
	public static ResMgr resMgr;
	public static AudioMgr audioMgr;
	
	
	void Awake ()
	{
		
		instance = this;
		
		
		panelMgr=GameObject.Find("Game").GetComponent<PanelMgr>();
		eventMgr=GameObject.Find("Game").GetComponent<EventMgr>();
		saveMgr=GameObject.Find("Game").GetComponent<SaveMgr>();
		resMgr=GameObject.Find("Game").GetComponent<ResMgr>();
		audioMgr=GameObject.Find("Game").GetComponent<AudioMgr>();
		
		
		
	}
	
	// Use this for initialization
	void Start ()
	{
		

		
		

		
	}
	
	// Update is called once per frame
	void Update ()
	{
		

		
	}


}
