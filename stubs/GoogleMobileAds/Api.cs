// Stand-in for the mobile ads SDK, which is not rebuilt here: there is no ad server, so a loaded
// request makes an ad ready, and showing or hiding prints a line for the player to see.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	/// <summary>
	/// Calls on a destroyed banner do nothing.
	/// </summary>
	public class BannerView
	{
		private bool loaded;
		private bool destroyed;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		public void LoadAd(AdRequest request)
		{
			loaded = !destroyed;
		}

		public void Show()
		{
			if (loaded)
			{
				Console.WriteLine("banner shown");
			}
		}

		public void Hide()
		{
			if (loaded)
			{
				Console.WriteLine("banner hidden");
			}
		}

		public void Destroy()
		{
			loaded = false;
			destroyed = true;
		}
	}

	public class InterstitialAd
	{
		private bool loaded;

		public event EventHandler<EventArgs> AdLoaded;

		public InterstitialAd(string adUnitId)
		{
		}

		/// <summary>
		/// The ad is ready on the next frame, as the answer of an ad server comes later.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			Engine.RunNextFrame(() =>
			{
				loaded = true;
				if (AdLoaded != null)
				{
					AdLoaded(this, EventArgs.Empty);
				}
			});
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		/// <summary>
		/// A shown ad is used up until the next load.
		/// </summary>
		public void Show()
		{
			if (loaded)
			{
				loaded = false;
				Console.WriteLine("interstitial shown");
			}
		}
	}
}
