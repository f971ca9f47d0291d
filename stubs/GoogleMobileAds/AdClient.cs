//Plain stand-in for the ad service behind Google's plugin: shows no real ad, prints what it would show
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
	internal class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		private IAdListener m_listener;
		private string m_ad;
		private bool m_loaded;
		public AdClient(IAdListener listener)
		{
			m_listener = listener;
		}
		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			m_ad = "banner " + adUnitId + " " + adSize.width + "x" + adSize.height + " at the " + position;
		}
		public void CreateInterstitialAd(string adUnitId)
		{
			m_ad = "interstitial " + adUnitId;
		}
		//Every request is filled at once
		public void LoadAd(AdRequest request)
		{
			Debug.Log("Ad requested: " + m_ad);
			m_loaded = true;
			if(m_listener != null)
				m_listener.FireAdLoaded();
		}
		public bool IsLoaded()
		{
			return m_loaded;
		}
		public void ShowBannerView()
		{
			Debug.Log("Ad shown: " + m_ad);
		}
		public void ShowInterstitial()
		{
			Debug.Log("Ad shown: " + m_ad);
		}
		//Not called by the game
		public void HideBannerView() {}
		/// <summary>
		/// Does nothing here; the plugin's destroy frees the native ad.
		/// </summary>
		public void DestroyBannerView() {}
		public void DestroyInterstitial() {}
	}
}
