/*
 * Scrolls a background of exactly three sprites down and recycles the bottom one. FixedUpdate
 * moves every sprite down by m_rollingSpeed world units per physics step. Update then checks the
 * second sprite's local y.
 */
using UnityEngine;
using System.Collections.Generic;

public class RollingBG : MonoBehaviour 
{
	public List<UISprite> m_bgList;
	public float m_rollingSpeed = 100;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		foreach(UISprite bg in m_bgList)
		{
			var pos = bg.transform.position;
			pos.y -= m_rollingSpeed;
			bg.transform.position = pos;
		}
	}
	void Update()
	{
		if(m_bgList[1].transform.localPosition.y < 0)
		{
			List<UISprite> previous = new List<UISprite>();
			foreach(UISprite bg in m_bgList)
			{
				previous.Add(bg);
			}
			m_bgList.Clear();
			var pos = previous[0].transform.localPosition;
			// Sprites are taken as 1024 local units apart: with the third at 1024, the first moves
			// to 2048, and the order becomes second, third, first.
			pos.y = previous[2].transform.localPosition.y + 1024;
			previous[0].transform.localPosition = pos;
			m_bgList.Insert(0,previous[1]);
			m_bgList.Insert(1,previous[2]);
			m_bgList.Insert(2,previous[0]);
		}
	}
}
