/*
 * Serializable story state: contacts, status posts and integer variables, together with the
 * lookups and unread checks that the handlers use.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class Info
{
	

	public List<FriendInfo> list=new List<FriendInfo>();

	public List<MoodInfo> moodList=new List<MoodInfo>();

	public List<int> vars=new List<int>();

	/// <summary>
	/// A linear search that returns the first contact with exactly this name, or null if there is
	/// none.
	/// </summary>
	public FriendInfo GetFriendInfo(string name)
	{
		

		for (int i=0; i<list.Count; i++) {
			
			if(list[i].name==name)
			{
				return list[i];
			}
		}
		return null;
	}


	/// <summary>
	/// Tells whether any contact other than exceptRole has unread messages; passing a name that no
	/// contact has checks them all.
	/// </summary>
	public bool hasUnreadMsg(string exceptRole)
	{
		
		for (int i=0; i<list.Count; i++) {
			
			if(list[i].name==exceptRole)
			{
				continue;
			}
			
			if(list[i].hasUnRead==true)
			{
				return true;
			}
		}
		
		return false;
		
	}

	public bool hasUnreadMood()
	{
		for (int i=0; i<moodList.Count; i++) {
			

			
			if(moodList[i].read==false)
			{
				return true;
			}
		}
		
		return false;
	}

	public void ReadAllMood()
	{
		for (int i=0; i<moodList.Count; i++) {

			moodList[i].read = true;
		}
	}
	/// <summary>
	/// Appends three fixed sample posts; only the first is marked unread.
	/// </summary>
	public void CreateTestInfo(){

		MoodInfo m = new MoodInfo ();
				m.name = "简熙";
				m.str = "今天是个好日子，我要去做梦了";
				m.time = "14:09";
				m.read = false;
				moodList.Add (m);
	
				m = new MoodInfo ();
				m.name = "张潇";
				m.str = "啊啊啊，电影很好看，真的很好看，我要去看！";
				m.time = "15:09";
				m.read = true;
				moodList.Add (m);
		m = new MoodInfo ();
		m.name = "诗琪";
		m.str = "啊啊啊，电影很好看，真的很好看，我要去看2222222222222！";
		m.time = "16:09";
		m.read = true;
		moodList.Add (m);
	
	}

}
