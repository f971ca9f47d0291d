//Plain stand-in for Google's Mobile Ads plugin: the ads reach the stand-in ad service in AdClient.cs
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);
		public int width;
		public int height;
		public AdSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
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

	public class BannerView
	{
		private IGoogleMobileAdsBannerClient m_client = new AdClient(null);
		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			m_client.CreateBannerView(adUnitId, adSize, position);
		}
		public void LoadAd(AdRequest request)
		{
			m_client.LoadAd(request);
		}
		public void Show()
		{
			m_client.ShowBannerView();
		}
	}

	//Hears from the ad service through IAdListener
	public class InterstitialAd : IAdListener
	{
		private IGoogleMobileAdsInterstitialClient m_client;
		public event EventHandler<EventArgs> AdLoaded;
		public InterstitialAd(string adUnitId)
		{
			m_client = new AdClient(this);
			m_client.CreateInterstitialAd(adUnitId);
		}
		public void LoadAd(AdRequest request)
		{
			// Unlike the real plugin, which loads over the network and raises AdLoaded later, this
			// stub's AdClient fills the request at once, so AdLoaded handlers run inside LoadAd.
			m_client.LoadAd(request);
		}
		public void Show()
		{
			m_client.ShowInterstitial();
		}
		void IAdListener.FireAdLoaded()
		{
			if(AdLoaded != null)
				AdLoaded(this, EventArgs.Empty);
		}
		void IAdListener.FireAdFailedToLoad(string message) {}
		void IAdListener.FireAdOpened() {}
		void IAdListener.FireAdClosed() {}
		void IAdListener.FireAdLeftApplication() {}
	}
}
