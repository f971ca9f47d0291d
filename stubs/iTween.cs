//Small replacement for iTween, which no registry serves: MoveTo, linear, over game time
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear
	}
	//Move the object to the "x", "y", "z" given, in local space when "islocal", over "time" seconds
	public static void MoveTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().StartCoroutine(Move(target.transform, args));
	}
	static IEnumerator Move(Transform transform, Hashtable args)
	{
		bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
		Vector3 from = local ? transform.localPosition : transform.position;
		Vector3 to = new Vector3(Get(args, "x", from.x), Get(args, "y", from.y), Get(args, "z", from.z));
		float start = Time.time;
		float done = 0;
		while(done < 1)
		{
			yield return null;
			done = System.Math.Min(1, (Time.time - start) / Get(args, "time", 1));
			if(local)
				transform.localPosition = Vector3.Lerp(from, to, done);
			else
				transform.position = Vector3.Lerp(from, to, done);
		}
	}
	static float Get(Hashtable args, string key, float value)
	{
		return args.ContainsKey(key) ? (float)args[key] : value;
	}
}
