/*
 * A cursor into the script. On each EventMgr tick, Update holds the current event until its wait
 * has passed and no choice is pending, then steps one event forward and runs that command through
 * EventStart. Handlers may rewrite index to jump, set it to -1 to stop, or set waitSel to pause,
 * and time is stamped after every command.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class Pointer
{
	
	public long time;

	// The wait that EventStart drew for a dialogue; it is not saved.
	[NonSerialized]
	public float diaWait;


	public int id=-1;
	public int index=-1;

	/// <summary>
	/// Stays true while a choice is on screen; in this code only SelEvent.OnSelect sets it back to
	/// false.
	/// </summary>
	public bool waitSel=false;


	public void Update()
	{

		if(index<0)
		{
			return;
		}


		if(index>=Game.eventMgr.list.Count)
		{
			return;
		}


		EventUnit eu = Game.eventMgr.list [index];
		
		if(eu==null)
		{
			Debug.Log("Pointer.Update eu == null "+index);
			return;
		}
		
		Hashtable tab = eu.GetArgsTable();


		//  选项
		if (waitSel==true) {

			return;

		}

		// 等待事件  时间没到


		float t=EventUnit.GetTabFloat(tab,"waitTime",0.1f);

		// Dialogue waits are drawn once, in EventStart, from 1.5 to 4 seconds, but the stamps are
		// whole seconds: a draw of 2.7 needs a difference of 3, and the default 0.1 just means the
		// next second tick.
		if (eu.cmd == "对话") {
			t=diaWait;
		}

		if (Game.eventMgr.debugSkipWait == true) {
						t=0f;
		}


		// A wait whose index is already in saveMgr's waitList passes at once, so a replay does not
		// wait again; otherwise the index is recorded once the wait is over.
		if (eu.cmd == "等待") {

			// 检测在跳转等待列表 没有则阻塞
			if(Game.saveMgr.content.waitList.ContainsKey(index)){

				Debug.Log("二周目 跳过等待");

			}else{

				if(Game.eventMgr.GetTimeStamp()- time < t ){
					
					return;
				}
			

			}  

	}else {


			if(Game.eventMgr.GetTimeStamp()- time < t ){

				return;
			}
		}

		
		if (eu.cmd == "等待") {

			Game.saveMgr.AddWaitList(index);

		}



		// Stepping past the last event leaves index out of range, so later calls return at the
		// top.
		index++;
		
		if(index>=Game.eventMgr.list.Count)
		{
			
			Debug.Log("Pointer.Update index2 > list.Count");
			return;
		}


		EventUnit eu2 = Game.eventMgr.list [index];
		
		if(eu2==null)
		{
			Debug.Log("Pointer.Update eu2 == null "+index);
			return;
		}

		EventStart (index, false);


		
	}
	



    public void EventStart(int index, bool isLoad)
    {
        EventUnit eu = Game.eventMgr.list[index];
        if (eu == null)
        {
            Debug.Log("Pointer.Update eu == null " + index);
            return;
        }
        // An unknown command name runs no handler but still restarts the timer.
        if (eu.cmd == "对话")
        {
            
            DiaEvent.Start(eu, this, isLoad);
        }
        else if (eu.cmd == "选项")
        {
         
            SelEvent.Start(eu, this, isLoad);

        }
        else if (eu.cmd == "标记")
        {
           
            MarkEvent.Start(eu, this, isLoad);

        }
        else if (eu.cmd == "结束")
        {
            
            EndEvent.Start(eu, this, isLoad);
        }
        else if (eu.cmd == "等待")
        {
            
            WaitEvent.Start(eu, this, isLoad);

        }
        else if (eu.cmd == "跳转")
        {
          
            GotoEvent.Start(eu, this, isLoad);
        }
        else if (eu.cmd == "添加好友")
        {

            AddFriendEvent.Start(eu, this, isLoad);
        }
        else if (eu.cmd == "发朋友圈")
        {

            MoodEvent.Start(eu, this, isLoad);
        }
        else if (eu.cmd == "重新开始")
        {

            RestartEvent.Start(eu, this, isLoad);
        }
        else if (eu.cmd == "变量设置")
        {

            SetVarEvent.Start(eu, this, isLoad);
        }
        else if (eu.cmd == "变量加减")
        {

            AddVarEvent.Start(eu, this, isLoad);
        }
        else if (eu.cmd == "条件跳转")
        {

            ValGotoEvent.Start(eu, this, isLoad);
        }
        else if (eu.cmd == "文字")
        {

            TextEvent.Start(eu, this, isLoad);
        }
        else if (eu.cmd == "教学")
        {

            TeachEvent.Start(eu, this, isLoad);
        }
        else if (eu.cmd == "音乐")
        {

            musicEvent.Start(eu, this, isLoad);
        }
        // The stamp comes after the handler, so after a jump the pointer sits on the target mark
        // for the default wait before stepping past it.
        time = Game.eventMgr.GetTimeStamp();
        diaWait = UnityEngine.Random.Range(1.5f, 4f);
    }
}
