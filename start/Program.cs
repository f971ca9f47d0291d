/*
 * Drives the game from standard input. It loads the scene and runs one frame so every Start runs,
 * then splits each line into words, echoes it, and passes it to Do, which calls what a touch or
 * button would. After each known command, Print writes the visible panels and tile rows. Game time
 * moves only through "wait". Parse and index errors print "Cannot do" and reading goes on; end of
 * input ends the program.
 */
using System;
using System.Globalization;
using UnityEngine;

//The start: loads the scene, runs the frames and turns each typed command into the touch or button press it stands for
public static class Program
{
	public static void Main()
	{
		ColorTilesScene.Load();
		// This first frame runs Start on each active behaviour before anything is printed.
		Engine.Step();
		Print();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			// Empty entries are dropped, so repeated spaces add no words and a blank line is
			// skipped without being echoed.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0)
				continue;
			Console.WriteLine("> " + line);
			try
			{
				if(Do(words))
					Print();
				else
					Console.WriteLine("Unknown command: " + line + " (start, tap ROW COL, wait SECONDS, score, close, restart, twitter, facebook, line, parse)");
			}
			catch(Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				// Example: "tap x 0" gives a FormatException, "tap" alone an
				// IndexOutOfRangeException, and a row past the end an ArgumentOutOfRangeException,
				// which is an ArgumentException; any other exception ends the program.
				Console.WriteLine("Cannot do: " + line);
			}
		}
	}
	//Do what the touch or the button does; false for an unknown command
	static bool Do(string[] words)
	{
		GamePlayScene scene = GamePlayScene.GetInstance();
		ResultPanel result = ResultPanel.GetInstance();
		switch (words[0])
		{
			case "start": scene.Init(); break;
			case "tap":
				//A touch reaches only a tile on the screen
				GameObject tile = scene.m_blockContainerList[int.Parse(words[1])].transform.GetChild(int.Parse(words[2])).gameObject;
				if(tile.activeInHierarchy)
					tile.SendMessage("OnPress", true);
			break;
			// Run rounds seconds/0.02: "wait 1" gives 50 frames, and "wait 0.01" rounds 0.5 to
			// even, giving 0. InvariantCulture reads the dot in every locale.
			case "wait": Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
			case "score":
				// The score button that applies depends on whether the main panel is showing.
				if(scene.m_gameMain.gameObject.activeSelf)
					scene.Btn_Score_Main();
				else
					scene.Btn_Score_Result();
			break;
			case "close": GameScore.GetInstance().Btn_Close(); break;
			case "restart": result.Btn_Restart(); break;
			case "twitter": result.Btn_Twitter(); break;
			case "facebook": result.Btn_Facebook(); break;
			case "line": result.Btn_Line(); break;
			case "parse": result.Btn_ParseTest(); break;
			default: return false;
		}
		return true;
	}
	//Print what the screen shows
	static void Print()
	{
		GamePlayScene scene = GamePlayScene.GetInstance();
		ResultPanel result = ResultPanel.GetInstance();
		GameScore score = GameScore.GetInstance();
		if(scene.m_gameMain.gameObject.activeSelf)
			Console.WriteLine("Main panel");
		if(scene.m_gameplay.gameObject.activeSelf)
		{
			Console.WriteLine("Gameplay, score " + scene.m_labelScore.text + " (T tap tile, t touched, . no-tap tile, R red, B blinking)");
			// The highest-index row prints first, so it appears at the top.
			for(int i = scene.m_blockContainerList.Count - 1; i >= 0; i--)
			{
				Transform row = scene.m_blockContainerList[i].transform;
				string tiles = string.Empty;
				for(int j = 0; j < row.childCount; j++)
				{
					tiles += " " + Tile(row.GetChild(j));
				}
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  row {0} at y {1,6:0.0}:{2}", i, row.localPosition.y, tiles));
			}
		}
		if(result.m_curtain.gameObject.activeSelf)
			Console.WriteLine("Curtain");
		if(result.m_resultContainer.gameObject.activeSelf)
			Console.WriteLine("Result panel: score " + result.m_label_scoreCnt.text + ", best " + result.m_label_bestCnt.text);
		if(score.m_scoreContainer.gameObject.activeSelf)
			Console.WriteLine("Score panel: this game " + score.m_scoreMy.text + ", top five " + string.Join(" ", score.m_scoreCnt1.text, score.m_scoreCnt2.text, score.m_scoreCnt3.text, score.m_scoreCnt4.text, score.m_scoreCnt5.text));
	}
	//One tile as the screen shows it; a hidden one is blank
	static string Tile(Transform tile)
	{
		TileTap tap = tile.GetComponent<TileTap>();
		if(!tile.gameObject.activeSelf)
			return " ";
		// Red is checked before tile kind, so a red tap tile prints R.
		if(tile.GetComponent<UISprite>().color.Equals(Color.red))
			return "R";
		if(tap == null)
			return ".";
		// Checked only for tap tiles, the kind the templates give an Animation alongside TileTap.
		if(tile.animation.IsPlaying("ani_block_blink"))
			return "B";
		return tap.m_isTouched ? "t" : "T";
	}
}
