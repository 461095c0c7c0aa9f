/*
 * Keeps the five newest debug messages, each timestamped and newest on top, and draws them as
 * 20-pixel rows at the screen's top-left while TestMode is on. The object survives scene loads.
 */
using System;
using UnityEngine;

public class DebugManager : MonoBehaviour
{
	
	public static DebugManager instance;
	public bool TestMode;
	
	public string[] DebugText = new string[5];
	
	void Start (){
		DontDestroyOnLoad(this);
		instance = this;
	}
	
	void OnGUI () {
		
		//performance debug
		if(TestMode == true){
			GUI.Label(new Rect(0, 0, Screen.width, 20), DebugText[0]);
			GUI.Label(new Rect(0, 20, Screen.width, 20), DebugText[1]);
			GUI.Label(new Rect(0, 40, Screen.width, 20), DebugText[2]);
			GUI.Label(new Rect(0, 60, Screen.width, 20), DebugText[3]);
			GUI.Label(new Rect(0, 80, Screen.width, 20), DebugText[4]);		
	    }
	}
	
	/// <summary>
	/// Shifts every entry down one slot, discarding the oldest, then writes the new message into
	/// slot 0.
	/// </summary>
	public void GetData(string Datastring){
		DebugText[4] = DebugText[3];
		DebugText[3] = DebugText[2];
		DebugText[2] = DebugText[1];
		DebugText[1] = DebugText[0];
		DebugText[0] = "("+System.DateTime.Now+")" + " " + Datastring;
	}
}
