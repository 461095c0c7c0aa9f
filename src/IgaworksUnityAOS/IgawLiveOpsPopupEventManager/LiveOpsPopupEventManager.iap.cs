/*
 * Wraps an Android Java popup event manager. The constructor fetches Unity's current activity and
 * builds the Java manager from it and an AJPLiveOpsPopupUnityEventListener proxy around the given
 * listener.
 */
using UnityEngine;

namespace IgaworksUnityAOS.IgawLiveOpsPopupEventManager
{
	class LiveOpsPopupEventManagerPlugin
	{
		
		// *[common_note] Unity IGAWorks Java Wrapper API
		private AndroidJavaObject popupEventMgrAndroidObject;

		public LiveOpsPopupEventManagerPlugin(IgawLiveOpsPopupUnityEventListener listener)
		{
			// *[common_note] Unity IGAWorks Java Wrapper API
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			
			popupEventMgrAndroidObject = new AndroidJavaObject ("com.igaworks.unity.plugin.IgawLiveOpsPopupEventManager",jo, new AJPLiveOpsPopupUnityEventListener(listener));
			
		}
		
	}	
}
