using UnityEngine;
using System.Collections.Generic;

public class BlockContainer : MonoBehaviour 
{
	//Tiles of the block
	public TileTap m_tileTap;
	public List<TileNoTap> m_tileNoTapList;
	//Disappear TileNoTap when TileTap has been tapped
	public void TileNoTapDisapear()
	{
		foreach(TileNoTap tile in m_tileNoTapList)
		{
			tile.gameObject.SetActive (false);
		}
	}
	//Let TileTap blink
	public void TileTapBlink()
	{
		m_tileTap.PlayBlink ();
	}
}
