using UnityEngine;

/// <summary>
/// Component with empty Start and Update. It holds no state.
/// </summary>
public class GlobalInfo : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
