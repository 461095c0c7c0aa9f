using UnityEngine;

/// <summary>
/// Effect prefabs. EF_TEXT: 0 hero damage, 2 enemy damage, 3 skill damage, 4 heal.
/// </summary>
public class Manager_Effect : MonoBehaviour {
	public static Manager_Effect instance;
	public GameObject[] EF_HIT;
	public GameObject[] EF_TEXT;
	public GameObject[] EF_ETC;
	
	void Awake(){
		instance = this;
	}
}
