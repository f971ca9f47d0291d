using UnityEngine;
using Parse;

/// <summary>
/// Curtain and score view shown at game over. This is a singleton found by object name.
/// </summary>
public class ResultPanel : MonoBehaviour 
{
	//Singleton
	private static ResultPanel m_instance;
	//Curtain
	public UISprite m_curtain;
	//Result container
	public UIWidget m_resultContainer;
	//Labels
	public UILabel m_label_bestCnt;
	public UILabel m_label_scoreCnt;
	//Get Instance
	public static ResultPanel GetInstance()
	{
		if(m_instance == null)
		{
			// The panel must be named "Panel_GameResult".
			m_instance = GameObject.Find("Panel_GameResult").GetComponent<ResultPanel>();
		}
		return m_instance;
	}
	//Init visibility
	public void Init()
	{
		//Hide curtain
		ShowCurtain (false);
		//Hide reuslt container
		ShowResult (false);
	}
	//Show curtain
	public void ShowCurtain(bool show)
	{
		// This toggles the whole GameObject, so its children hide with it.
		m_curtain.gameObject.SetActive (show);
	}
	//Show result panel
	public void ShowResult(bool show)
	{
		m_resultContainer.gameObject.SetActive (show);
	}
	//Set result score
	public void SetScores(int score, int bestScore)
	{
		m_label_scoreCnt.text = score.ToString ();
		// GameOver passes "score1" after GameScore.SetScore, so the best score already includes
		// this game.
		m_label_bestCnt.text = bestScore.ToString ();
	}
	//Replay Button action
	public void Btn_Restart()
	{
		ShowResult (false);
		ShowCurtain (false);
		// The result view is hidden before the rows are rebuilt.
		GamePlayScene.GetInstance ().BlockClear ();
		GamePlayScene.GetInstance ().Init ();
		GamePlayScene.GetInstance ().m_gameplay.gameObject.SetActive (true);
	}
	//Parse Test
	public void Btn_ParseTest()
	{
		ParseObject testObject = new ParseObject("TestObject");
		testObject["foo"] = "bar";
		// The returned task is not awaited, so this returns before the save ends and any failure
		// is not seen.
		testObject.SaveAsync ();
	}
	//Share to twitter action
	public void Btn_Twitter()
	{
		Share.ShareTo (Share.ShareToDest.twitter);
	}
	//Share to line action
	public void Btn_Line()
	{
		Share.ShareTo (Share.ShareToDest.line);
	}
	//Share to facebook action
	public void Btn_Facebook()
	{
		Share.ShareTo (Share.ShareToDest.facebook);
	}
}
