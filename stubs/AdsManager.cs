// Stand-in for the ads manager (banner, interstitial and Heyzap ads): no ad service is here, so each call
// prints one line, which ad and whether it is shown or hidden, and does nothing else.
using System;

public class AdsManager {
	public static AdsManager Instance = new AdsManager();
	public void ShowBannerAtTop() { Console.WriteLine("[ads] banner shown at top"); }
	public void HideBanner() { Console.WriteLine("[ads] banner hidden"); }
	public void ShowInterstitial() { Console.WriteLine("[ads] interstitial shown"); }
	public void ShowHeyzappadd() { Console.WriteLine("[ads] Heyzap ad shown"); }
}

// The Unity Ads namespace that NEWPLAYER names in a using; nothing in it is called.
namespace UnityEngine.Advertisements {
	static class Advertisement { }
}
