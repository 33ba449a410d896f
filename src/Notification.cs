/*
 * Sends an Android notification through a Java plugin class, passing name, the combined
 * "name:lable" text, lable and time.
 */
using UnityEngine;

public class Notification {


	public static void Send(string name,string lable,int time)
	{
		string strContent = name+":"+lable;

		using AndroidJavaObject android = new AndroidJavaObject ("com.zeljkosassets.notifications.Notifier");
		
		android.CallStatic ("sendNotification",name, strContent, lable, time);
	}
}
