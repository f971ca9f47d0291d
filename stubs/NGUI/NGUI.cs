//Small replacement for NGUI's widgets, which no registry serves: only the members that ColorTiles uses
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width;
	public int height;
	public int depth;
	public Color color;
	public float aspectRatio
	{
		get { return (float)width / height; }
	}
}

public class UISprite : UIWidget
{
}

public class UILabel : UIWidget
{
	public string text;
}

public class UIPanel : MonoBehaviour
{
	public float width;
	public float height;
}

public class UIButton : MonoBehaviour
{
	public Color defaultColor;
}
