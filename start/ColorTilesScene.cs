/*
 * Builds the object tree that the game scripts expect entirely in code. It makes a scaled root
 * panel carrying GamePlayScene, the main, gameplay, result and score panels, the AdMobManager and
 * Parse objects, and tile and block templates held under an inactive holder. Add makes a named
 * object under a parent at a local y, and Widget also sets a pixel size. Load begins with
 * Engine.Clear, so each call replaces every object. The new behaviours get their Start only on the
 * Engine's next Step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Parse;

//The scene that the Unity editor holds, built in code: panels, labels, backgrounds, ads, Parse, tile and block templates
public static class ColorTilesScene
{
	//Load the scene in place of the one there is
	public static void Load()
	{
		// Clear destroys every object, so a cached AdMobManager instance from an earlier load
		// compares equal to null afterwards and GetInstance finds the new one by name.
		Engine.Clear();
		//Root panel, scaled as NGUI's UIRoot scales it
		UIPanel root = Add<UIPanel>("GamePlayScene", null, 0);
		root.width = 640;
		root.height = 1136;
		// Scaling by 2/1136 makes the 1136-unit-high root span 2 world units: a child at local y
		// 568 lies at world y 568 * 2/1136 = 1.
		root.transform.localScale = new Vector3(2f / 1136, 2f / 1136, 2f / 1136);
		// Put on the root, the same object as GamePlayScene, where Component.audio looks it up.
		root.gameObject.AddComponent<AudioSource>();
		GamePlayScene scene = root.gameObject.AddComponent<GamePlayScene>();
		scene.m_root = root;
		scene.m_blockContainerList = new List<UIWidget>();
		// The second background sits one screen height (1136) above the first.
		scene.m_BGList = new List<UISprite> { Widget<UISprite>("BG0", root, 640, 1136, 0), Widget<UISprite>("BG1", root, 640, 1136, 1136) };
		//Main panel with its rolling background
		scene.m_gameMain = Add<UIPanel>("Panel_Main", root, 0);
		RollingBG rolling = Add<RollingBG>("Background", scene.m_gameMain, 0);
		rolling.m_rollingSpeed = 0.002f;
		rolling.m_bgList = new List<UISprite>();
		// Three 1024-high strips at y 0, 1024 and 2048 lie end to end.
		for(int i = 0; i < 3; i++)
		{
			rolling.m_bgList.Add(Widget<UISprite>("BG" + i, rolling, 640, 1024, 1024 * i));
		}
		//Gameplay panel
		scene.m_gameplay = Add<UIPanel>("Panel_GamePlay", root, 0);
		// An inactive object gets no Start or Update from the Engine until it is shown.
		scene.m_gameplay.gameObject.SetActive(false);
		scene.m_areaBlock = Widget<UIWidget>("Area_Block", scene.m_gameplay, 640, 1136, 0);
		scene.m_labelScore = Widget<UILabel>("Label_Score", scene.m_gameplay, 200, 100, 500);
		//Result panel
		ResultPanel result = Add<ResultPanel>("Panel_GameResult", root, 0);
		// The result object carries both ResultPanel and the UIPanel that the scene keeps.
		scene.m_gameResult = result.gameObject.AddComponent<UIPanel>();
		result.m_curtain = Widget<UISprite>("Curtain", result, 640, 1136, 0);
		result.m_resultContainer = Widget<UIWidget>("Result", result, 640, 1136, 0);
		result.m_label_scoreCnt = Widget<UILabel>("Label_Score", result.m_resultContainer, 200, 100, 100);
		result.m_label_bestCnt = Widget<UILabel>("Label_Best", result.m_resultContainer, 200, 100, -100);
		//Score panel
		GameScore score = Add<GameScore>("Panel_Score", root, 0);
		scene.m_gamescore = score.gameObject.AddComponent<UIPanel>();
		score.m_scoreContainer = Widget<UIWidget>("Score", score, 640, 1136, 0);
		score.m_scoreContainer.gameObject.SetActive(false);
		UILabel[] labels = new UILabel[6];
		for(int i = 0; i < 6; i++)
		{
			// Labels go at y 300, 200 … -200; index 0 holds this game's score and 1 to 5 hold the
			// top five.
			labels[i] = Widget<UILabel>("Label_Score" + i, score.m_scoreContainer, 200, 100, 300 - 100 * i);
		}
		score.m_scoreMy = labels[0];
		score.m_scoreCnt1 = labels[1];
		score.m_scoreCnt2 = labels[2];
		score.m_scoreCnt3 = labels[3];
		score.m_scoreCnt4 = labels[4];
		score.m_scoreCnt5 = labels[5];
		//Ads and Parse
		AdMobManager ads = Add<AdMobManager>("AdMobManager", null, 0);
		ads.m_bannerUnitId = "ColorTiles-banner";
		ads.m_interstitialUnitId = "ColorTiles-interstitial";
		ParseInitializeBehaviour parse = Add<ParseInitializeBehaviour>("Parse", null, 0);
		parse.applicationID = "ColorTiles";
		// These settings take effect only once ParseInitializeBehaviour's Start stores them, which
		// happens on the first Step; a save before that has no settings.
		parse.server = Environment.GetEnvironmentVariable("PARSE_SERVER_URL") ?? "http://127.0.0.1:1337/parse";
		//Templates, kept out of the scene under an inactive holder as prefabs are
		Transform prefabs = new GameObject("Prefabs").transform;
		// Children of an inactive holder are inactive in the hierarchy, so they get no messages
		// and Find skips them. Copies keep the template's own active flag, so they come alive
		// under an active parent.
		prefabs.gameObject.SetActive(false);
		scene.m_tileNotap = Widget<UISprite>("Tile_NoTap", prefabs, 160, 284, 0);
		scene.m_tileNotap.gameObject.AddComponent<TileNoTap>();
		scene.m_tileNotap.gameObject.AddComponent<UIButton>();
		scene.m_tileNotap.gameObject.AddComponent<Animation>();
		scene.m_tileTap = Widget<UISprite>("Tile_Tap", prefabs, 160, 284, 0);
		scene.m_tileTap.gameObject.AddComponent<TileTap>();
		scene.m_tileTap.gameObject.AddComponent<BoxCollider>();
		scene.m_tileTap.gameObject.AddComponent<Animation>();
		scene.m_containerBlock = Widget<UIWidget>("Block", prefabs, 640, 284, 0);
		// The list starts empty; BlockContainer hides whatever tiles it holds.
		scene.m_containerBlock.gameObject.AddComponent<BlockContainer>().m_tileNoTapList = new List<TileNoTap>();
		//Hide the result at load
		result.Init();
	}
	//New object with the component, under the parent
	static T Add<T>(string name, Component parent, float y) where T : Component, new()
	{
		// The GameObject constructor adds the Transform first and registers the object with the
		// Engine.
		GameObject gameObject = new GameObject(name);
		if(parent != null)
			gameObject.transform.parent = parent.transform;
		// Only y is set; x and z stay 0.
		gameObject.transform.localPosition = new Vector3(0, y, 0);
		return gameObject.AddComponent<T>();
	}
	//New widget of the size
	static T Widget<T>(string name, Component parent, int width, int height, float y) where T : UIWidget, new()
	{
		T widget = Add<T>(name, parent, y);
		widget.width = width;
		widget.height = height;
		return widget;
	}
}
