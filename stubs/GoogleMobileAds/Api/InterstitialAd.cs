// Stand-in for the ad service: no network; a load makes the ad ready at once.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		/// <summary>The ad units whose interstitial was shown, in order, for the host to print.</summary>
		public static readonly List<string> Shown = new List<string> ();
		/// <summary>The ad units that asked for an ad, in order.</summary>
		public static readonly List<string> Requested = new List<string> ();
		readonly string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> AdClosed;

		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			Requested.Add (adUnitId);
			loaded = true;
		}

		public bool IsLoaded () => loaded;

		/// <summary>The user closes the ad at once.</summary>
		public void Show ()
		{
			Shown.Add (adUnitId);
			loaded = false;
			AdClosed?.Invoke (this, EventArgs.Empty);
		}
	}
}
