// Stand-in for the Chartboost ads plug-in (Chartboost.CBBinding): an ad service, not rebuilt. It logs
// what it caches and what it shows; an interstitial not cached first is shown as a load.
using System.Collections.Generic;
using UnityEngine;

namespace Chartboost
{
	public static class CBBinding
	{
		private static readonly HashSet<string> cached = new HashSet<string>();

		public static void cacheInterstitial (string location)
		{
			cached.Add(location);
			Debug.Log("Chartboost cached interstitial " + location);
		}

		public static void showInterstitial (string location)
		{
			Debug.Log("Chartboost showed interstitial " + location + (cached.Remove(location) ? " from cache" : " after loading"));
		}
	}
}
