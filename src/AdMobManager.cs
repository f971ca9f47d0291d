using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class AdMobManager : MonoBehaviour 
{
	//Ad unit ids
	public string m_bannerUnitId;
	public string m_interstitialUnitId;
	//Interstitial ad waiting to be shown
	private InterstitialAd m_interstitial;
	//Singleton instance
	private static AdMobManager m_instance;

	//Returns Instance
	public static AdMobManager GetInstance()
	{
		//Create Instance if it's null
		if(m_instance == null)
		{
			m_instance = GameObject.Find ("AdMobManager").GetComponent<AdMobManager>();
		}
		return m_instance;
	}
	//Create ad of the kind
	public void CreateAdMob(AdKinds kind)
	{
		switch (kind) 
		{
			case AdKinds.BannerUnder:
				//Request banner at the bottom and show it
				BannerView banner = new BannerView(m_bannerUnitId, AdSize.Banner, AdPosition.Bottom);
				banner.LoadAd (new AdRequest.Builder().Build());
				banner.Show ();
			break;
			case AdKinds.Interstitial:
				//Request interstitial, shown once it has loaded
				m_interstitial = new InterstitialAd(m_interstitialUnitId);
				m_interstitial.AdLoaded += OnInterstitialLoaded;
				m_interstitial.LoadAd (new AdRequest.Builder().Build());
			break;
		}
	}
	//Show interstitial when loaded
	void OnInterstitialLoaded(object sender, EventArgs args)
	{
		m_interstitial.Show ();
	}
}
