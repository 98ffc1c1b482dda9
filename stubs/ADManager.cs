// Stand-in for the ad service: shows no ad and prints what it was asked.
using System;

public static class ADManager {
	public static void HideBannerNative () => Console.WriteLine ("ad: HideBannerNative");
	public static void HideBannerStandard () => Console.WriteLine ("ad: HideBannerStandard");
	public static void ShowBannerNative (int position) => Console.WriteLine ("ad: ShowBannerNative " + position);
	public static void Failed () => Console.WriteLine ("ad: Failed");
	public static void Paused () => Console.WriteLine ("ad: Paused");
}
