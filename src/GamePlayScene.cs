using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Parse;
/// <summary>
/// Runs the play area: scrolls the background, keeps ten rows of four tiles ordered bottom to top,
/// detects game over and switches panels.
/// </summary>
public class GamePlayScene : MonoBehaviour {
	//Value for background
	public List<UISprite> m_BGList;
	//Public variables
	public UIPanel m_root;
	public UIPanel m_gameMain;
	public UIPanel m_gameplay;
	public UIPanel m_gameResult;
	public UIPanel m_gamescore;
	public UISprite m_tileNotap;
	public UISprite m_tileTap;
	public UIWidget m_areaBlock;
	public UIWidget m_containerBlock;
	public UILabel m_labelScore;
	public UISprite m_commercialArea;
	//Value for Blocks
	[HideInInspector]
	public List<UIWidget> m_blockContainerList;
	public enum GameOverKinds					//Kinds of Game Over
	{
		TapTileNotap = 0,
		NoTapTapTile = 1
	}
	public enum LastScene						//From which Scene you've come from
	{
		GameMain = 0,
		GameResult = 1
	}
	public int m_score;
	public bool m_gameStart;
	public float m_bgrollingSpeed = 0.01f;
	public float m_rollingSpeed = 1f;
	private float screenWidth;
	private float screenHeight;
	private int blockWidth;
	private int blockHeight;
	private float firstContainerPosition;
	[HideInInspector]public GameOverKinds m_gameoverKind;
	[HideInInspector]public TileNoTap m_tileNoTapToRed;
	[HideInInspector]public LastScene m_lastScene;
	/// <summary>
	/// Each new tap tile takes the current value and lowers it by one, so every tap tile gets a
	/// lower depth than the one before. Init resets it.
	/// </summary>
	private int blockDepth = 10000;
	//Singleton instance
	private static GamePlayScene m_instance;

	//Returns Instance
	public static GamePlayScene GetInstance()
	{
		//Create Instance if it's null
		if(m_instance == null)
		{
			// A GameObject named exactly "GamePlayScene" with this component must exist, otherwise
			// Find returns null and GetComponent throws.
			m_instance = GameObject.Find ("GamePlayScene").GetComponent<GamePlayScene>();
		}
		return m_instance;
	}
	//Initialize
	void Start () 
	{
		//Create banner ad
		AdMobManager.GetInstance ().CreateAdMob (AdKinds.BannerUnder);
	}

	//Move background
	void FixedUpdate () 
	{
		//Check first background positions
		if(m_BGList[0].transform.localPosition.y <= -m_BGList[0].height)
		{
			//Get first backgroun value
			UISprite bg = m_BGList[0];
			//Remove first background from list
			m_BGList.RemoveAt(0);
			//Get first background position
			var bgPos = m_BGList[0].transform.localPosition;
			//Add to the second background
			bgPos.y += m_BGList[0].height;
			//Set the first position
			bg.transform.localPosition = bgPos;
			//Add the first background to the bottom, recycling
			m_BGList.Insert(1,bg);
		}
		//Loop for the list
		foreach(UISprite bg in m_BGList)
		{
			//Get the background position
			var pos = bg.transform.localPosition;
			//Move the position
			pos.y -= m_bgrollingSpeed;
			//Apply the position
			bg.transform.localPosition = pos;
		}
		// This only turns true 0.5 s after Init has filled the ten-row list, so index 0 exists
		// below.
		if(m_gameStart)
		{
			//Check if the first block is in range of ViewPort.
			if(m_blockContainerList[0].transform.localPosition.y < -((screenHeight+blockHeight)/2) )
			{
				//Check if were touching the TapTile. If we has touched, we're just moving to next. Else, gameover.
				if(!m_blockContainerList[0].GetComponent<BlockContainer>().m_tileTap.m_isTouched)
				{
					// The bottom row has passed the threshold untouched. For example, screenHeight
					// 1280 and blockHeight 360 give a threshold of -820.
					m_gameoverKind = GameOverKinds.NoTapTapTile;
					GameOver ();
					// Returning skips this step's block move, so GameOver tweens the rows from
					// where they stopped.
					return;
				}
				else
				{
					//Create new block
					CreateNewContainer ();
				}
			}
			//Loop for all blocks
			foreach(UIWidget block in m_blockContainerList)
			{
				//Get block position
				var pos = block.transform.position;
				//Move the block down
				pos.y -= m_rollingSpeed;
				//Set position to the block.
				block.transform.position = pos;
			}
		}
	}
	//Create new block
	public void CreateNewContainer()
	{
		GameObject container = m_blockContainerList[0].gameObject;
		// Each call starts its own coroutine, so one row can be queued several times within the
		// 0.1 s wait. The check in DestroyContainer stops the extras.
		StartCoroutine(DestroyContainer(container));
	}
	//Disappear TileNoTap from ViewPort, and Destroy it
	IEnumerator DestroyContainer(GameObject container)
	{
		container.GetComponent<BlockContainer>().TileNoTapDisapear ();
		// The row stays visible for 0.1 s after its no-tap tiles are told to disappear.
		yield return new WaitForSeconds (0.1f);
		//A later call for a block already taken from the list has nothing left to do
		if(m_blockContainerList[0].gameObject != container)
			yield break;
		// Destroy, remove, then insert: the old index 8 is the top row, and the new row goes one
		// blockHeight above it at index 9, keeping ten rows.
		Destroy (container);
		m_blockContainerList.RemoveAt (0);
		m_blockContainerList.Insert (9, CreateContainer (m_blockContainerList[8].transform.localPosition.y+blockHeight));
	}
	//Update
	void Update () {}
	//Destroy all blocks
	public void BlockClear()
	{
		foreach(UIWidget widget in m_blockContainerList)
		{
			Destroy(widget.gameObject);
		}
		// Destroy only takes effect at the end of the frame, but the list is emptied at once.
		m_blockContainerList.Clear ();
	}
	//Initialize view
	public void Init()
	{
		//Clear Block
		BlockClear ();
		//Hide gameMain panel
		if(m_gameMain.gameObject.activeSelf)
			m_gameMain.gameObject.SetActive (false);
		//Show gameplay panel
		if(!m_gameplay.gameObject.activeSelf)
			m_gameplay.gameObject.SetActive (true);
		//Get Screen x,y
		screenWidth = m_root.width;
		screenHeight = m_root.height;
		//Set block x,y
		blockWidth = (int)(screenWidth/4);
		// aspectRatio is width over height, and both casts truncate. For example, width 720 gives
		// blockWidth 180, and aspectRatio 0.5 gives blockHeight 360.
		blockHeight = (int) (blockWidth/m_tileNotap.aspectRatio);
		//Define first container position
		firstContainerPosition = m_areaBlock.height/2 - blockHeight/2;
		//Init list
		m_blockContainerList = new List<UIWidget>();
		//Set speed
		m_rollingSpeed = 0.03f;
		//Set score
		m_score = 0;
		//Set tile depth value Reset
		blockDepth = 10000;
		//Place score to 0
		ShowScore ();
		//Create block
		for(int i=0;i<10;i++)
		{
			// Row i sits i block heights above the first row. With blockHeight 360, the offsets
			// run 0, 360, …, 3240.
			m_blockContainerList.Add(CreateContainer(firstContainerPosition+blockHeight*i));
		}
		StartCoroutine (GameStart ());
	}
	//Change GameStatus
	IEnumerator GameStart()
	{
		yield return new WaitForSeconds(0.5f);
		m_gameStart = true;
	}
	//Create block with value
	private UIWidget CreateContainer(float positionY)
	{
		UIWidget container = (UIWidget)Instantiate(m_containerBlock);
		container.transform.parent = m_areaBlock.transform;
		// Reparenting keeps the world scale, so the local scale is reset to 1.
		container.transform.localScale = new Vector3(1,1,1);
		container.GetComponent<BlockContainer>().m_tileNoTapList = new List<TileNoTap>();
		float postionX = -1.5f;
		// The int overload excludes the maximum, so this picks exactly one tap column from 0 to 3.
		int randValue = Random.Range(0,4);
		for(int i=0;i<4;i++)
		{
			UISprite tileSprite;
			if(randValue == i)
			{
				tileSprite = (UISprite)Instantiate(m_tileTap);
				container.GetComponent<BlockContainer>().m_tileTap = tileSprite.GetComponent<TileTap>();
				tileSprite.GetComponent<TileTap>().m_parent = container;
				// Only tap tiles receive a depth. No-tap tiles keep the prefab's depth.
				tileSprite.depth = blockDepth;
				blockDepth--;

			}
			else
			{
				tileSprite = (UISprite)Instantiate(m_tileNotap);
				tileSprite.GetComponent<TileNoTap>().m_parent = container;
				container.GetComponent<BlockContainer>().m_tileNoTapList.Add(tileSprite.GetComponent<TileNoTap>());
			}
			tileSprite.transform.parent = container.transform;
			tileSprite.transform.localScale = new Vector3(1,1,1);
			// 98% of the column width leaves a gap. For example, 180 becomes 176.
			tileSprite.width = (int)(blockWidth*0.98f);
			// Columns are centred at -1.5, -0.5, 0.5 and 1.5 block widths. With blockWidth 180,
			// that is -270, -90, 90 and 270.
			tileSprite.transform.localPosition = new Vector3(postionX*blockWidth,0,0);
			tileSprite.name = "Block"+i;
			postionX += 1;
		}
		container.transform.localPosition = new Vector3(0,positionY,0);
		return container;
	}
	//When Game Over
	public void GameOver()
	{
		//Change game status
		m_gameStart = false;
		//Show black curtain
		ResultPanel.GetInstance().ShowCurtain(true);
		//Set score to score panel
		GameScore.GetInstance().SetScore();
		//Set score to result panel
		ResultPanel.GetInstance().SetScores(m_score,PlayerPrefs.GetInt("score1"));
		//Action when Game Over triggered
		switch (m_gameoverKind) 
		{
			// All rows shift so the bottom row lands at -distance. For example, area 1280 and
			// blockHeight 360 give distance 460, and a row at -900 moves to -460.
			case GameOverKinds.NoTapTapTile:
				//Get distance between y position
				float distance = m_areaBlock.height/2-blockHeight/2;
				//Get target distance
				float movePosY = m_blockContainerList[0].transform.localPosition.y + distance;
				//Loop for all TileNoTap in block
				foreach(UIWidget block in m_blockContainerList)
				{
					//Create move animation
					Hashtable moveArgs = new Hashtable ();
					moveArgs.Add ("time", 0.2f);
					moveArgs.Add ("islocal",true);
					moveArgs.Add ("easetype", iTween.EaseType.linear);
					moveArgs.Add("y",block.transform.localPosition.y - movePosY);
					iTween.MoveTo(block.gameObject,moveArgs);
				}
				// The 0.32 s wait outlasts the 0.2 s tween, so the blink plays after the rows
				// stop.
				StartCoroutine(PlayTileBlink());
			break;
			case GameOverKinds.TapTileNotap:
				//if player touched TileNoTap, change TileNoTap color to red
				m_tileNoTapToRed.GetComponent<UISprite>().color = Color.red;
				// UIButton also gets red as its default, so its own colour changes keep the tile
				// red.
				m_tileNoTapToRed.GetComponent<UIButton>().defaultColor = Color.red;
				//Play blink effect
				m_tileNoTapToRed.animation.Play("ani_block_blink_notap");
			break;
		}
		// Both kinds of game over reach the result panel 1.2 s later.
		StartCoroutine (ShowResult ());
	}
	//Show result scene
	IEnumerator ShowResult()
	{
		//Create inter ad
		AdMobManager.GetInstance ().CreateAdMob (AdKinds.Interstitial);
		yield return new WaitForSeconds (1.2f);
		//Hide gameplay panel
		m_gameplay.gameObject.SetActive (false);
		//Show result panel
		ResultPanel.GetInstance().ShowResult(true);
	}
	//Let the lastest TileTap Blink
	IEnumerator PlayTileBlink()
	{
		yield return new WaitForSeconds (0.32f);
		m_blockContainerList[0].GetComponent<BlockContainer>().TileTapBlink ();
	}
	//Show score at top
	public void ShowScore()
	{
		m_labelScore.text = IntToScore (m_score);
	}
	//Change int to string
	string IntToScore(int score)
	{
		string returnScore = string.Empty;
		// Single digits are padded to two places. For example, 7 shows as "07" and 12 as "12".
		if(score < 10)
			returnScore = "0"+score.ToString ();
		else
			returnScore = score.ToString (); 
		return returnScore;
	}
	//Play button audio
	public void PlayButtonAudio()
	{
		// An AudioSource is required on this GameObject.
		this.audio.Play ();
	}
	//To connect button function with both scenes
	public void Btn_Score_Main()
	{
		// GameScore.Btn_Close reads this to decide which panel to reopen.
		m_lastScene = LastScene.GameMain;
		Btn_Score ();
	}
	public void Btn_Score_Result()
	{
		m_lastScene = LastScene.GameResult;
		Btn_Score ();
	}
	//Show score scene
	public void Btn_Score()
	{
		GameScore.GetInstance().ShowScore(true);
		if(m_gameMain.gameObject.activeSelf)
		{
			m_gameMain.gameObject.SetActive(false);
		}
		if(m_gameplay.gameObject.activeSelf)
		{
			m_gameMain.gameObject.SetActive(false);
		}
		if(m_gameResult.gameObject.activeSelf)
		{
			ResultPanel.GetInstance().ShowCurtain(false);
			ResultPanel.GetInstance().ShowResult(false);
		}
	}
}
/// <summary>
/// Swapping the arguments of Comparer.Default sorts in descending order. For example, 3, 9, 5
/// becomes 9, 5, 3.
/// </summary>
public class ReverseSort : IComparer  {

	public int Compare(System.Object x, System.Object y)  {
		return Comparer.Default.Compare(y,x);
	}

}
