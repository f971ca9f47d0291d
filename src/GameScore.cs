using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The top five scores live in PlayerPrefs keys "score1" to "score5", best first.
/// </summary>
public class GameScore : MonoBehaviour 
{
	private static GameScore m_instance;
	public UILabel m_scoreMy;
	public UILabel m_scoreCnt1;
	public UILabel m_scoreCnt2;
	public UILabel m_scoreCnt3;
	public UILabel m_scoreCnt4;
	public UILabel m_scoreCnt5;
	public UIWidget m_scoreContainer;
	public static GameScore GetInstance()
	{
		if(m_instance == null)
		{
			// The panel must be named "Panel_Score".
			m_instance = GameObject.Find ("Panel_Score").GetComponent<GameScore>();
		}
		return m_instance;
	}
	//This script is sort of tricky.
	public void SetScore()
	{
		//Get all score and make it to arraylist.
		ArrayList scoreList = new ArrayList();
		// Five stored scores plus the current one are sorted descending, and the first five are
		// kept. For example, 9,7,5,3,1 plus 6 becomes 9,7,6,5,3.
		for(int i=1;i<6;i++)
		{
			// A missing key reads as 0, so a first run compares against five zeros.
			scoreList.Add(PlayerPrefs.GetInt("score"+i));
		}
		//Add Current Score
		scoreList.Add(GamePlayScene.GetInstance().m_score);
		//Create sorting class
		IComparer reverseSort = new ReverseSort();
		//Sort all score
		scoreList.Sort(reverseSort);
		// Each call adds the current score again, so this must run once per game.
		int last_index = scoreList.LastIndexOf(GamePlayScene.GetInstance().m_score);
		Debug.Log("LAST INDEX : "+last_index);
		//Apply sorting result to arraylist
		for(int i=0;i<5;i++)
		{
			//Insert sorting top5 score to playerpreference.
			PlayerPrefs.SetInt("score"+(i+1),(int)scoreList[i]);
		}
	}
	//Show Score
	public void ShowScore(bool show)
	{
		if(show)
		{
			//Set self panel is active.
			m_scoreContainer.gameObject.SetActive(true);
			//Set score
			m_scoreMy.text = GamePlayScene.GetInstance().m_score.ToString();
			// These are read after SetScore, so a ranking score from this game already appears.
			m_scoreCnt1.text = PlayerPrefs.GetInt("score1").ToString();
			m_scoreCnt2.text = PlayerPrefs.GetInt("score2").ToString();
			m_scoreCnt3.text = PlayerPrefs.GetInt("score3").ToString();
			m_scoreCnt4.text = PlayerPrefs.GetInt("score4").ToString();
			m_scoreCnt5.text = PlayerPrefs.GetInt("score5").ToString();
		}
		else
		{
			m_scoreContainer.gameObject.SetActive (false);
		}
	}
	//Close
	public void Btn_Close()
	{
		ShowScore (false);
		// m_lastScene is set by Btn_Score_Main or Btn_Score_Result.
		if(GamePlayScene.GetInstance().m_lastScene == GamePlayScene.LastScene.GameMain)
		{
			GamePlayScene.GetInstance().m_gameMain.gameObject.SetActive(true);
		}
		else
		{
			ResultPanel.GetInstance().ShowCurtain(true);
			ResultPanel.GetInstance().ShowResult(true);
		}
	}
}
