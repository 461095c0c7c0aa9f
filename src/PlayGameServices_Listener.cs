using UnityEngine;
using Prime31;

/// <summary>
/// Hands the cloud-save results to the options panel: saveend, loadend with the saved text, or
/// loadend_error when there is nothing to load.
/// </summary>
public class PlayGameServices_Listener : MonoBehaviour {

	public GameObject SENDOPTIONOB;

	void Awake()
	{
		PlayGameServices.OnSaveSnapshotResult = mOnSaveSnapshotResult;
		PlayGameServices.OnLoadSnapshotResult = mOnLoadSnapshotResult;
	}

	private void mOnSaveSnapshotResult(bool isSuccess)
	{
		Debug.Log(":::::: mOnSaveSnapshotResult :::::: " + isSuccess);
		if (isSuccess)
			SENDOPTIONOB.SendMessage("saveend");
	}

	private void mOnLoadSnapshotResult(bool hasData, string data)
	{
		Debug.Log(":::::: mOnLoadSnapshotResult :::::: " + hasData);
		if (hasData)
			SENDOPTIONOB.SendMessage("loadend", data);
		else
			SENDOPTIONOB.SendMessage("loadend_error");
	}
}
