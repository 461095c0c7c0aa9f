using UnityEngine;

/// <summary>
/// Sound effects, unless "effectoff" is 1, and the system message label, shown for a moment.
/// </summary>
public class EffectManager : MonoBehaviour {
	public static EffectManager instance;
	public AudioSource Effect_Source;
	public AudioClip[] Effect_Sound;
	public UILabel Label_SystemMessage;
	public float MessageTime = 2.0f;
	float StreamMessage;
	
	void Awake(){
		instance = this;
	}
	
	void Start () {
		Label_SystemMessage.gameObject.SetActive(false);
	}
	
	void Update () {
		if(StreamMessage > 0){
			StreamMessage -= Time.deltaTime;
			if(StreamMessage <= 0)
				Label_SystemMessage.gameObject.SetActive(false);
		}
	}
	
	public void AudioPlay(int i){
		if(PlayerPrefs.GetInt("effectoff") != 1)
			Effect_Source.PlayOneShot(Effect_Sound[i]);
	}
	
	/// <summary>
	/// Type 2 is a warning, shown in red.
	/// </summary>
	public void SystemMessage(string text, int type){
		Label_SystemMessage.text = text;
		if(type == 2)
			Label_SystemMessage.color = Color.red;
		else
			Label_SystemMessage.color = Color.white;
		Label_SystemMessage.gameObject.SetActive(true);
		StreamMessage = MessageTime;
	}
}
