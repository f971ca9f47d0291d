using UnityEngine;

public class Share : MonoBehaviour 
{
	public enum ShareToDest
	{
		twitter = 1,
		facebook = 2,
		line = 3
	}
	/// <summary>
	/// {0} takes the score. The Japanese text has no placeholder, so Japanese shares omit the
	/// score.
	/// </summary>
	private static string ShareStringEN = "OMG! {0} score! Stylish tile game of unprecedented! Tap tap to the rhythm! https://play.google.com/store/apps/details?id=com.weltetor.colortile";
	private static string ShareStringJP = "前代未聞のオシャレタイルゲーム！リズムにあわせてタップタップ♪ https://play.google.com/store/apps/details?id=com.weltetor.colortile";
	//Check system language is Japanesse
	public static bool UsingJapanesse()
	{
		// Only Japanese selects the Japanese text. Every other language gets English.
		bool isJapanesse = false;
		if(Application.systemLanguage == SystemLanguage.Japanese)
		{
			isJapanesse = true;
		}
		return isJapanesse;
	}
	public static void ShareTo(ShareToDest dest)
	{
		string shareString = string.Empty;
		//Check system language is Japanesse, if true, Share to the Japanesse text
		if(UsingJapanesse())
		{
			shareString = ShareStringJP;
		}
		//If not japanesse, share to other country.
		else
		{
			shareString = string.Format(ShareStringEN,GamePlayScene.GetInstance().m_score);
		}
		//Execute SNS sharing action
		string url = string.Empty;
		//Option for twitter
		if(dest == ShareToDest.twitter)
		{
			// Both text and lang are escaped, and lang is "jp" or "en".
			url = "http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(shareString)+"&lang="+WWW.EscapeURL(UsingJapanesse()? "jp" : "en");
		}
		//Option for facebook
		else if(dest == ShareToDest.facebook)
		{
			url = "http://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=" + WWW.EscapeURL(string.Empty) +
				"&picture=" + WWW.EscapeURL(string.Empty) +
				"&name=" + WWW.EscapeURL("ColorTiles") +
				"&caption=" + WWW.EscapeURL("ColorTiles") +
				"&description=" + WWW.EscapeURL(shareString) + "&redirect_uri=" + WWW.EscapeURL(string.Empty);
		}
		//Option for line
		else
		{
			// Any value other than twitter or facebook lands here, including casts outside the
			// enum.
			url = "http://line.me/R/msg/text/?"+WWW.EscapeURL(shareString);
		}
		//Open browser with sharing url
		Application.OpenURL(url);
	}
}
