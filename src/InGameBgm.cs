using UnityEngine;

/// <summary>
/// The battle's music, played by the same rule as BGM_MANAGER's.
/// </summary>
public class InGameBgm : BGM_MANAGER {
	public static new InGameBgm instance;
	
	void Awake(){
		instance = this;
	}
}
