// Stand-in for Prime31's Unity plugins: Singleton<T>, AdMob (banner and interstitial), Tapjoy and
// Google Play Game Services (sign-in, achievements, leaderboards, saved-game snapshots). No ad
// network or game service is reached: each call that a device would carry out logs one line, and
// snapshots are kept in memory. Game services answer on a later frame, through static callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class Singleton
	{
		internal static Dictionary<Type, object> instances = new Dictionary<Type, object>();
	}

	public class Singleton<T> where T : new()
	{
		public static T Instance
		{
			get
			{
				object instance;
				if (!Singleton.instances.TryGetValue(typeof(T), out instance))
				{
					instance = new T();
					Singleton.instances[typeof(T)] = instance;
				}
				return (T)instance;
			}
		}
	}

	public enum AdMobAndroidAd { smartBanner }

	public enum AdMobAdPlacement { BottomCenter }

	public static class AdMobAndroid
	{
		internal static bool interstitialReady;

		public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
		{
			Debug.Log("AdMob: banner " + adUnitId + " shown at " + placement);
		}

		public static void hideBanner(bool shouldHide)
		{
			Debug.Log(shouldHide ? "AdMob: banner hidden" : "AdMob: banner shown again");
		}

		public static void requestInterstitial(string adUnitId)
		{
			// The interstitial is ready the moment it is requested. A real ad only becomes ready
			// once its download finishes.
			interstitialReady = true;
			Debug.Log("AdMob: interstitial " + adUnitId + " requested");
		}

		public static bool isInterstitialReady() { return interstitialReady; }

		public static void displayInterstitial()
		{
			interstitialReady = false;
			Debug.Log("AdMob: interstitial shown");
		}
	}

	public static class Tapjoy
	{
		public static void init(string sdkKey, bool debug, Dictionary<string, object> flags)
		{
			Debug.Log("Tapjoy: connected with " + sdkKey);
		}

		public static void requestPlacement(string placementName)
		{
			Debug.Log("Tapjoy: placement " + placementName + " requested");
		}
	}

	public static class PlayGameServices
	{
		public static Action<bool> OnSaveSnapshotResult;
		public static Action<bool, string> OnLoadSnapshotResult;
		static bool signedIn;
		static Dictionary<string, string> snapshots = new Dictionary<string, string>();

		internal static void Reset()
		{
			signedIn = false;
			snapshots.Clear();
		}

		/// <summary>
		/// Sign-in succeeds at once and on the same frame. On a device it waits for the Google Play
		/// Games sign-in to finish.
		/// </summary>
		public static void authenticate() { signedIn = true; Debug.Log("Play Games: signed in"); }
		public static bool isSignedIn() { return signedIn; }
		public static void showAchievements() { Debug.Log("Play Games: achievements shown"); }
		public static void showLeaderboards() { Debug.Log("Play Games: leaderboards shown"); }

		public static void saveSnapshot(string snapshotName, string data)
		{
			snapshots[snapshotName] = data;
			Debug.Log("Play Games: snapshot " + snapshotName + " saved");
			Engine.Later(() => { if (OnSaveSnapshotResult != null) OnSaveSnapshotResult(true); });
		}

		public static void loadSnapshot(string snapshotName)
		{
			string data;
			bool found = snapshots.TryGetValue(snapshotName, out data);
			Debug.Log("Play Games: snapshot " + snapshotName + (found ? " loaded" : " not found"));
			Engine.Later(() => { if (OnLoadSnapshotResult != null) OnLoadSnapshotResult(found, data); });
		}
	}
}
