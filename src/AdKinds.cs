/*
 * Picks the ad CreateAdMob makes: interstitial on game over, banner at start.
 */
using UnityEngine;
public enum AdKinds
{
	Interstitial = 0,
	BannerUnder = 1
}
