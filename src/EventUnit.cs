/*
 * One script line: a command name plus args written as "key=value" pairs separated by commas. The
 * args are re-parsed on every call into a Hashtable, which the static getters read with defaults;
 * for example "id=3, value=5" gives id "3" and value "5".
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class EventUnit
{
	public string cmd;
	public string args;


	public Hashtable GetArgsTable()
	{

		Hashtable tab=new Hashtable ();


		// Empty args, or args that are a single space, give an empty table, so every getter
		// returns its default.
		if (args == string.Empty || args == " ") {

			return tab;
		}

		string[] array = args.Split (new char[]{ ',' });

		foreach (string substr in array) {


			string[] strs = substr.Split (new char[]{ '=' });

			// Parsing stops at the first piece that does not have exactly one '=', keeping the
			// pairs read so far; a repeated key makes Hashtable.Add throw.
			if (strs.Length == 2) {

				strs [0] = strs [0].Trim ();
				strs [1] = strs [1].Trim ();


				tab.Add (strs [0], strs [1]);

			}
			else {
			
				Debug.Log("EventUnit.GetArgsTable syntax error "+cmd+" "+args);
				break;
			}

			
			
		}

		return tab;
	}


	public static string GetTabString(Hashtable tab ,string key,string defaultVal)
	{
		if (tab [key] != null) {
		
			return tab [key].ToString();
		}

		return defaultVal;

	}

	public static int GetTabInt(Hashtable tab ,string key,int defaultVal)
	{
		if (tab [key] != null) {
			
			// Text that is not an integer makes int.Parse throw rather than fall back to the
			// default.
			return	int.Parse(tab [key].ToString());
		}
		
		return defaultVal;
		
	}

	public static float GetTabFloat(Hashtable tab ,string key,float defaultVal)
	{
		if (tab [key] != null) {
			
			return	float.Parse(tab [key].ToString());
		}
		
		return defaultVal;
		
	}
	
}
