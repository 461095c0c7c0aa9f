using UnityEngine;

/// <summary>
/// Writes the number it is sent on its object's label: level bars and damage texts.
/// </summary>
public class Text_Script : MonoBehaviour {
	void SetTextData(int value_){
		GetComponent<UILabel>().text = "" + value_;
	}
}
