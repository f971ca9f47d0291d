/*
 * Ends the game when a non-tap tile is pressed, and records the tile so GameOver can turn it red
 * and blink it.
 */
using UnityEngine;

public class TileNoTap : MonoBehaviour {
	public UIWidget m_parent;
	public void OnPress(bool press)
	{
		//If player touched TileNoTap, game is over.
		if(press)
		{
            // Presses on tiles outside the lowest block do nothing.
            if (GamePlayScene.GetInstance().m_blockContainerList[0] == m_parent)
            {
                GamePlayScene.GetInstance().m_gameoverKind = GamePlayScene.GameOverKinds.TapTileNotap;
                GamePlayScene.GetInstance().m_tileNoTapToRed = this;
                GamePlayScene.GetInstance().GameOver();
                
            }
		}
	}
}
