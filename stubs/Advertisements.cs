// Stand-in for the Unity Ads SDK: there is no ad network here, so no ad is ever ready; each call
// prints what it was asked to do.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady() { Console.WriteLine("Advertisement.IsReady"); return false; }
		public static void Show() { Console.WriteLine("Advertisement.Show"); }
	}
}
