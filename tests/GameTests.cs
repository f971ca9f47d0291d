/*
 * Drives the game headless through the stub engine. Each test's constructor loads the scene and
 * runs one frame; the test then presses tiles and buttons by calling their handlers directly and
 * moves game time with Engine.Step (one 0.02 s frame) or Engine.Run (seconds rounded to whole
 * frames). Checks read component state, positions, the PlayerPrefs file and text captured from
 * Console. The tests share the static engine, that file, the LANG variable and Console.Out, so
 * they must run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using Parse;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each job of the game, from the scene's load through the frame loop, as the start runs it
public class GameTests
{
	private GamePlayScene m_scene;
	private ResultPanel m_result;
	public GameTests()
	{
		// The first Step runs Start on every active behaviour, so the singletons are looked up
		// only after it.
		ColorTilesScene.Load();
		Engine.Step();
		m_scene = GamePlayScene.GetInstance();
		m_result = ResultPanel.GetInstance();
	}
	//What the action prints
	static string Output(Action action)
	{
		// Debug.Log and Application.OpenURL in the stubs write to Console, so swapping Console.Out
		// captures ad and share output; finally puts the old writer back even when the action
		// throws.
		StringWriter writer = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(writer);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return writer.ToString();
	}
	static void SetTopFive(params int[] scores)
	{
		// Writes keys score1 to score5 into the PlayerPrefs file, which outlives each test, so
		// tests that check the top five set it first; fewer than five scores throws.
		for(int i = 0; i < 5; i++)
		{
			PlayerPrefs.SetInt("score" + (i + 1), scores[i]);
		}
	}
	static int[] TopFive()
	{
		return Enumerable.Range(1, 5).Select(i => PlayerPrefs.GetInt("score" + i)).ToArray();
	}
	BlockContainer Row(int index)
	{
		return m_scene.m_blockContainerList[index].GetComponent<BlockContainer>();
	}
	//Start a game, let the rows roll
	void StartGame()
	{
		m_scene.Init();
		// 0.6 s is 30 frames: the rows hold still for 25, then roll for 5.
		Engine.Run(0.6f);
	}
	//Game over by a wrong tile, then the result panel
	void LoseGame()
	{
		Row(0).m_tileNoTapList[0].OnPress(true);
		// 1.2 s is 60 frames, the delay after which the result panel has replaced gameplay.
		Engine.Run(1.2f);
	}

	[Fact]
	public void SceneStartShowsBannerAtBottom()
	{
		// A fresh load requests the banner, and the stub fills it at once, so both lines print
		// during the first frame.
		string output = Output(() => { ColorTilesScene.Load(); Engine.Step(); });
		Assert.Contains("Ad requested: banner ColorTiles-banner 320x50 at the Bottom", output);
		Assert.Contains("Ad shown: banner ColorTiles-banner 320x50 at the Bottom", output);
	}

	[Fact]
	public void BackgroundsRollAndRecycle()
	{
		UISprite first = m_scene.m_BGList[0];
		UISprite second = m_scene.m_BGList[1];
		float y = second.transform.localPosition.y;
		Engine.Step();
		// One frame moves a gameplay background down by 0.01.
		Assert.Equal(y - 0.01f, second.transform.localPosition.y, 3);
		// A sprite one height below zero is moved on the next frame to sit on top of the other and
		// goes to the end of the list.
		first.transform.localPosition = new Vector3(0, -first.height, 0);
		Engine.Step();
		Assert.Equal(new[] { second, first }, m_scene.m_BGList);
		Assert.Equal(second.transform.localPosition.y + second.height, first.transform.localPosition.y, 3);
		//The main panel's background
		RollingBG rolling = GameObject.Find("Background").GetComponent<RollingBG>();
		UISprite[] sprites = rolling.m_bgList.ToArray();
		float worldY = sprites[0].transform.position.y;
		Engine.Step();
		Assert.Equal(worldY - rolling.m_rollingSpeed, sprites[0].transform.position.y, 4);
		sprites[1].transform.localPosition = new Vector3(0, -1, 0);
		Engine.Step();
		// After sprite 1 is put at -1, the list turns to 1, 2, 0 and sprite 0 sits 1024 above
		// sprite 2.
		Assert.Equal(new[] { sprites[1], sprites[2], sprites[0] }, rolling.m_bgList);
		Assert.Equal(sprites[2].transform.localPosition.y + 1024, sprites[0].transform.localPosition.y, 3);
	}

	[Fact]
	public void StartGivesTenRowsOfOneTapTileRollingFromHalfASecond()
	{
		m_scene.Init();
		Assert.False(m_scene.m_gameMain.gameObject.activeSelf);
		Assert.True(m_scene.m_gameplay.gameObject.activeSelf);
		Assert.Equal("00", m_scene.m_labelScore.text);
		Assert.Equal(10, m_scene.m_blockContainerList.Count);
		foreach(UIWidget row in m_scene.m_blockContainerList)
		{
			Assert.Equal(4, row.transform.childCount);
			// Each row holds four tiles, exactly one of them a TileTap.
			Assert.Single(Enumerable.Range(0, 4), i => row.transform.GetChild(i).GetComponent<TileTap>() != null);
		}
		float y = Row(0).transform.localPosition.y;
		// 0.5 s is 25 frames with no movement; the rows start on the 26th.
		Engine.Run(0.5f);
		Assert.Equal(y, Row(0).transform.localPosition.y);
		Engine.Step();
		Assert.True(Row(0).transform.localPosition.y < y);
	}

	[Fact]
	public void TapOnTapTileScoresAndReplacesRow()
	{
		StartGame();
		BlockContainer row = Row(0);
		UIWidget top = m_scene.m_blockContainerList[9];
		row.m_tileTap.OnPress(true);
		// A good tap plays the sound, shows the score in two digits and hides the row's other
		// tiles.
		Assert.True(m_scene.audio.isPlaying);
		Assert.Equal("01", m_scene.m_labelScore.text);
		Assert.All(row.m_tileNoTapList, tile => Assert.False(tile.gameObject.activeSelf));
		Engine.Run(0.1f);
		// Five frames later the row is destroyed, which the stub's == reports as null, and a new
		// row 284 above the old top keeps ten in the list.
		Assert.True(row == null);
		Assert.Equal(10, m_scene.m_blockContainerList.Count);
		Assert.Equal(top.transform.localPosition.y + 284, m_scene.m_blockContainerList[9].transform.localPosition.y, 3);
		//A row tapped as it leaves the bottom is replaced alone
		UIWidget next = m_scene.m_blockContainerList[1];
		while(Row(0).transform.localPosition.y > -690)
			Engine.Step();
		Row(0).m_tileTap.OnPress(true);
		Engine.Run(0.2f);
		Assert.Equal(next, m_scene.m_blockContainerList[0]);
	}

	[Fact]
	public void TapCountsOnLowestRowAndSpeedRisesEveryFifteenUpToCap()
	{
		StartGame();
		// Only the lowest row counts: a tap on row 1 leaves the score at 0 and the tile untouched.
		Row(1).m_tileTap.OnPress(true);
		Assert.Equal(0, m_scene.m_score);
		Assert.False(Row(1).m_tileTap.m_isTouched);
		// 14 plus this tap makes 15, which sets the speed to 0.0325.
		m_scene.m_score = 14;
		Row(0).m_tileTap.OnPress(true);
		Assert.Equal(0.0325f, m_scene.m_rollingSpeed, 5);
		Engine.Run(0.1f);
		m_scene.m_score = 29;
		// At the 30th point a speed already at 0.551 does not rise further.
		m_scene.m_rollingSpeed = 0.551f;
		Row(0).m_tileTap.OnPress(true);
		Assert.Equal(0.551f, m_scene.m_rollingSpeed);
	}

	[Fact]
	public void WrongTileOnLowestRowEndsGameInRed()
	{
		StartGame();
		// A wrong tile on row 1 is ignored; on row 0 it stops the game, turns the tile red on
		// sprite and button and plays the no-tap blink.
		Row(1).m_tileNoTapList[0].OnPress(true);
		Assert.True(m_scene.m_gameStart);
		TileNoTap tile = Row(0).m_tileNoTapList[0];
		tile.OnPress(true);
		Assert.False(m_scene.m_gameStart);
		Assert.Equal(Color.red, tile.GetComponent<UISprite>().color);
		Assert.Equal(Color.red, tile.GetComponent<UIButton>().defaultColor);
		Assert.True(tile.animation.IsPlaying("ani_block_blink_notap"));
	}

	[Fact]
	public void MissedTapTileEndsGameAndBlinksOnScreen()
	{
		StartGame();
		// Gives the unpressed tap tile up to 200 frames, 4 s, to pass the bottom.
		for(int i = 0; i < 200 && m_scene.m_gameStart; i++)
		{
			Engine.Step();
		}
		Assert.False(m_scene.m_gameStart);
		Assert.True(Row(0).transform.localPosition.y < -710);
		// 15 frames later the row is back at -426, and its tap tile blinks from 2 frames after
		// that.
		Engine.Run(0.3f);
		Assert.Equal(-426, Row(0).transform.localPosition.y, 3);
		Assert.False(Row(0).m_tileTap.animation.IsPlaying("ani_block_blink"));
		Engine.Run(0.04f);
		Assert.True(Row(0).m_tileTap.animation.IsPlaying("ani_block_blink"));
	}

	[Fact]
	public void GameOverKeepsTopFiveShowsAdThenResult()
	{
		// With best 5 and the rest 0, the one point from the tap lands second, giving 5, 1, 0, 0,
		// 0.
		SetTopFive(5, 0, 0, 0, 0);
		StartGame();
		Row(0).m_tileTap.OnPress(true);
		Engine.Run(0.1f);
		string output = Output(() => Row(0).m_tileNoTapList[0].OnPress(true));
		Assert.True(m_result.m_curtain.gameObject.activeSelf);
		Assert.Equal(new[] { 5, 1, 0, 0, 0 }, TopFive());
		// The stub fills the interstitial during LoadAd, so it is shown inside the same press.
		Assert.Contains("Ad requested: interstitial", output);
		Assert.Contains("Ad shown: interstitial", output);
		// 59 frames leave gameplay on; the 60th swaps it for the result with score 1 and best 5.
		Engine.Run(1.18f);
		Assert.True(m_scene.m_gameplay.gameObject.activeSelf);
		Engine.Step();
		Assert.False(m_scene.m_gameplay.gameObject.activeSelf);
		Assert.True(m_result.m_resultContainer.gameObject.activeSelf);
		Assert.Equal("1", m_result.m_label_scoreCnt.text);
		Assert.Equal("5", m_result.m_label_bestCnt.text);
	}

	[Fact]
	public void SetScoreKeepsTopFiveInOrder()
	{
		SetTopFive(9, 7, 5, 3, 1);
		m_scene.m_score = 6;
		GameScore.GetInstance().SetScore();
		// 6 goes between 7 and 5 and the 1 drops out; 2 is below the fifth score 3, so nothing
		// changes.
		Assert.Equal(new[] { 9, 7, 6, 5, 3 }, TopFive());
		m_scene.m_score = 2;
		GameScore.GetInstance().SetScore();
		Assert.Equal(new[] { 9, 7, 6, 5, 3 }, TopFive());
	}

	[Fact]
	public void ScoreBoardClosesToWhereItCameFrom()
	{
		GameScore score = GameScore.GetInstance();
		SetTopFive(7, 6, 5, 4, 3);
		m_scene.Btn_Score_Main();
		Assert.True(score.m_scoreContainer.gameObject.activeSelf);
		Assert.False(m_scene.m_gameMain.gameObject.activeSelf);
		Assert.Equal("0", score.m_scoreMy.text);
		Assert.Equal("7", score.m_scoreCnt1.text);
		Assert.Equal("3", score.m_scoreCnt5.text);
		score.Btn_Close();
		Assert.False(score.m_scoreContainer.gameObject.activeSelf);
		Assert.True(m_scene.m_gameMain.gameObject.activeSelf);
		StartGame();
		LoseGame();
		// Opened from the result, the board hides result and curtain, and closing it brings both
		// back.
		m_scene.Btn_Score_Result();
		Assert.False(m_result.m_resultContainer.gameObject.activeSelf);
		Assert.False(m_result.m_curtain.gameObject.activeSelf);
		score.Btn_Close();
		Assert.True(m_result.m_resultContainer.gameObject.activeSelf);
		Assert.True(m_result.m_curtain.gameObject.activeSelf);
	}

	[Fact]
	public void RestartPlaysNewGame()
	{
		StartGame();
		LoseGame();
		UIWidget old = m_scene.m_blockContainerList[0];
		m_result.Btn_Restart();
		Assert.False(m_result.m_resultContainer.gameObject.activeSelf);
		Assert.False(m_result.m_curtain.gameObject.activeSelf);
		Assert.True(m_scene.m_gameplay.gameObject.activeSelf);
		// The old rows are destroyed and ten fresh ones built; play starts again after 0.5 s.
		Assert.True(old == null);
		Assert.Equal(10, m_scene.m_blockContainerList.Count);
		Assert.Equal("00", m_scene.m_labelScore.text);
		Engine.Run(0.5f);
		Assert.True(m_scene.m_gameStart);
	}

	[Fact]
	public void ShareOpensUrlWithScoreInSystemLanguage()
	{
		string lang = Environment.GetEnvironmentVariable("LANG");
		m_scene.m_score = 12;
		// The stub's systemLanguage reads LANG, so en gives the English text and ja the Japanese;
		// WebUtility.UrlEncode turns spaces into +, which the Facebook regex escapes.
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
		Assert.StartsWith("OpenURL: http://twitter.com/intent/tweet?text=OMG!+12+score!", Output(m_result.Btn_Twitter));
		Assert.Matches("^OpenURL: http://www.facebook.com/dialog/feed?.*&description=OMG!\\+12\\+score!", Output(m_result.Btn_Facebook));
		Assert.StartsWith("OpenURL: http://line.me/R/msg/text/?OMG!+12+score!", Output(m_result.Btn_Line));
		Environment.SetEnvironmentVariable("LANG", "ja_JP.UTF-8");
		Assert.StartsWith("OpenURL: http://line.me/R/msg/text/?" + WebUtility.UrlEncode("前代未聞"), Output(m_result.Btn_Line));
		Environment.SetEnvironmentVariable("LANG", lang);
	}

	[Fact]
	public void ParseTestSavesTestObject()
	{
		// Needs a live Parse server at the address set on the scene's Parse object; passes when
		// one more TestObject with foo bar is stored.
		string server = GameObject.Find("Parse").GetComponent<ParseInitializeBehaviour>().server;
		int count = CountTestObjects(server);
		m_result.Btn_ParseTest();
		Assert.Equal(count + 1, CountTestObjects(server));
	}
	static int CountTestObjects(string server)
	{
		// count=1 with limit=0 makes the REST API return only the number of matching objects,
		// under count.
		HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, server + "/classes/TestObject?count=1&limit=0&where=" + Uri.EscapeDataString("{\"foo\":\"bar\"}"));
		request.Headers.Add("X-Parse-Application-Id", "ColorTiles");
		return JsonDocument.Parse(new HttpClient().Send(request).Content.ReadAsStream()).RootElement.GetProperty("count").GetInt32();
	}

	[Fact]
	public void ResultPanelInitHidesCurtainAndResult()
	{
		m_result.ShowCurtain(true);
		m_result.ShowResult(true);
		m_result.Init();
		Assert.False(m_result.m_curtain.gameObject.activeSelf);
		Assert.False(m_result.m_resultContainer.gameObject.activeSelf);
	}
}
