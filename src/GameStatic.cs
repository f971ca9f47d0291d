/*
 * Holds static values any script can read without an instance.
 */
using UnityEngine;

public class GameStatic : MonoBehaviour 
{
	public static int STAGE = 4;
	public static bool IS_TOUCHABLE;
	public static bool IS_LOG_SHOWING;
}
