// Stand-in for IGAWorks' Unity plugin: analytics sessions, the Adpopcorn offerwall with its client
// rewards, and LiveOps. No service is reached: each call logs one line. The offerwall opens with no
// campaign and closes at once. Pending rewards are none unless a test's own call adds one.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IgaworksUnityAOS
{
	public class IgaworksUnityPluginAOS
	{
		public static Action OnClosedOfferwallPage;
		public static Action<string, string, string, string, string> OnGetRewardInfo;
		public static Action<bool, string> OnDidGiveRewardItemRequestResult;
		static List<string[]> pendingRewards = new List<string[]>();

		public static void addPendingReward(string campaignKey, string campaignName, string quantity, string cv, string rewardKey)
		{
			pendingRewards.Add(new string[] { campaignKey, campaignName, quantity, cv, rewardKey });
		}

		public static void InitPlugin() { Debug.Log("IGAWorks: plugin started"); }

		public static class Common
		{
			public static void startApplication() { Debug.Log("IGAWorks: application started"); }
			public static void startSession() { Debug.Log("IGAWorks: session started"); }
			public static void endSession() { Debug.Log("IGAWorks: session ended"); }
			public static void setUserId(string userId) { Debug.Log("IGAWorks: user id " + userId); }
			/// <summary>
			/// This body is empty: nothing is registered with Android here, and the stub calls
			/// OnGetRewardInfo and OnDidGiveRewardItemRequestResult itself.
			/// </summary>
			public static void setClientRewardEventListener() { }

			public static void getClientPendingRewardItems()
			{
				foreach (string[] r in pendingRewards.ToArray())
					if (OnGetRewardInfo != null) OnGetRewardInfo(r[0], r[1], r[2], r[3], r[4]);
			}

			public static void didGiveRewardItem(string cv, string rewardKey)
			{
				bool found = pendingRewards.RemoveAll(r => r[4] == rewardKey) > 0;
				Debug.Log("IGAWorks: reward " + rewardKey + " given");
				if (OnDidGiveRewardItemRequestResult != null) OnDidGiveRewardItemRequestResult(found, rewardKey);
			}
		}

		public static class Adpopcorn
		{
			public static void setAdpopcornOfferwallEventListener() { }

			public static void openOfferwall()
			{
				Debug.Log("IGAWorks: offerwall opened, no campaign; closed");
				if (OnClosedOfferwallPage != null) OnClosedOfferwallPage();
			}
		}

		public static class LiveOps
		{
			public static void initialize() { Debug.Log("IGAWorks: LiveOps started"); }
		}
	}
}

namespace IgaworksUnityAOS.IgawLiveOpsPopupEventManager
{
	public interface IgawLiveOpsPopupUnityEventListener
	{
	}

	public class AJPLiveOpsPopupUnityEventListener : AndroidJavaProxy
	{
		public IgawLiveOpsPopupUnityEventListener listener;

		public AJPLiveOpsPopupUnityEventListener(IgawLiveOpsPopupUnityEventListener listener) : base("LiveOpsPopupEventListener")
		{
			this.listener = listener;
		}
	}
}
