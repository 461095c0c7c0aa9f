/*
 * Provides on-screen buttons that log table data through DataTableManager.Instance: the weapon
 * name for idid, the weapon stats for level 10 of weapon 3, and four language strings for idid. A
 * click before loading finishes, or with an unknown id, throws.
 */
using UnityEngine;


public class Test : MonoBehaviour {
	
	public int idid;
	public string Name;
	
	void Start (){
	}
	
	void OnGUI(){
		
		if(GUI.Button(new Rect(0,0, 100, 100),"ITEM NAME")){
			Debug.Log(DataTableManager.Instance.refWeapon[idid].ITEM_NAME);
		}
		
		if(GUI.Button(new Rect(100,0, 100, 100),"result")){
			// Each call rebuilds the whole array, so the two lines compute it twice, once for
			// damage at index 0 and once for speed at index 1.
			float D_F = DataTableManager.Instance.GetWeaponData(10,3)[0];
			float ATF = DataTableManager.Instance.GetWeaponData(10,3)[1];
			
			Debug.Log("dam = " + D_F + "\nat_spped = " + ATF);
		}
		
		if(GUI.Button(new Rect(100,100, 100, 100),"Language")){
			Debug.Log(DataTableManager.Instance.refLanguage[idid].EN);
			Debug.Log(DataTableManager.Instance.refLanguage[idid].KO);
			Debug.Log(DataTableManager.Instance.refLanguage[idid].RU);
			Debug.Log(DataTableManager.Instance.refLanguage[idid].JP);
		}
	}
}
