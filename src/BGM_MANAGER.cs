using UnityEngine;

/// <summary>
/// Plays the music unless "bgmoff" is 1.
/// </summary>
public class BGM_MANAGER : MonoBehaviour {
	public static BGM_MANAGER instance;
	public AudioSource Bgm_Source;
	
	void Awake(){
		instance = this;
	}
	
	void Start () {
		SetBgm();
	}
	
	public void SetBgm(){
		// An unset key reads 0, so the music plays. Play is not called again while it is already
		// playing.
		if(PlayerPrefs.GetInt("bgmoff") == 1){
			if(Bgm_Source.isPlaying)
				Bgm_Source.Stop();
		}else if(!Bgm_Source.isPlaying){
			Bgm_Source.Play();
		}
	}
}
