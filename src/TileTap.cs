using UnityEngine;

public class TileTap : MonoBehaviour {
	public bool m_isTouched;
	public AudioClip m_audioClip;
	public UIWidget m_parent;
	void Start () 
	{	
		//Set collider size
		BoxCollider collider = gameObject.GetComponent<BoxCollider> ();
		UISprite sprite = gameObject.GetComponent<UISprite> ();
		// The touch area is 1.3 times wider and 1.8 times taller than the sprite. For example, a
		// 176-wide tile gets a collider about 229 wide.
		collider.size = new Vector3 (sprite.width * 1.3f, sprite.height * 1.8f, 1f);
	}
	/// <summary>
	/// Every 15th point adds 0.0025 to the speed while it is at most 0.55. Starting from 0.03, that
	/// is 208 raises, about 3120 points, ending just above 0.55.
	/// </summary>
	public void OnPress(bool press)
	{
		//If player pressed TapTile, calls next actions.
		if(press)
		{
			// Only the bottom row accepts taps. Tapping a later row's tap tile early does nothing.
			if(GamePlayScene.GetInstance().m_blockContainerList[0] == m_parent)
			{
				//Play audio
				GamePlayScene.GetInstance().PlayButtonAudio();
				//Change true, If player has touched TapTile.
				m_isTouched = true;
				//Add score
				GamePlayScene.GetInstance().m_score++;
				//If score is a multiple of 15 and not 0
				if(GamePlayScene.GetInstance().m_score%15 == 0 && GamePlayScene.GetInstance().m_score != 0)
				{
					//check if speed is under 0.55f
					if(GamePlayScene.GetInstance().m_rollingSpeed <= 0.55f)
					{
						//increase speed
						GamePlayScene.GetInstance().m_rollingSpeed += 0.0025f;
					}
				}
				//Show score in container
				GamePlayScene.GetInstance().ShowScore();
				//Create new main block
				GamePlayScene.GetInstance().CreateNewContainer ();
			}
		}
	}
	//Blink tile
	public void PlayBlink()
	{
		// The tile needs a legacy Animation component with this clip.
		animation.Play("ani_block_blink");
	}
}
