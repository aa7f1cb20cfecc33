// Stand-in for the vendored iTween tweening library, with the project's own static _cameraTexture.
// Nothing is animated: each tween sets its end value at once; shakes and camera fades change nothing.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInSine, easeInOutSine, easeOutBack, linear }

	/// <summary>The texture that CameraFadeAdd() fades with (set by the title scene).</summary>
	public static Texture2D _cameraTexture;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		if (args["islocal"] is bool local && local)
		{
			target.transform.localPosition = (Vector3)args["position"];
		}
		else
		{
			target.transform.position = (Vector3)args["position"];
		}
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) => target.transform.position = position;

	public static void ScaleTo(GameObject target, Hashtable args) => target.transform.localScale = (Vector3)args["scale"];

	public static void ScaleTo(GameObject target, Vector3 scale, float time) => target.transform.localScale = scale;

	/// <summary>This engine stand-in keeps no rotation, so a rotation tween changes nothing.</summary>
	public static void RotateTo(GameObject target, Hashtable args) { }

	public static void ShakePosition(GameObject target, Vector3 amount, float time) { }

	public static void ShakeRotation(GameObject target, Vector3 amount, float time) { }

	public static void AudioTo(GameObject target, float volume, float pitch, float time) => target.GetComponent<AudioSource>().volume = volume;

	public static GameObject CameraFadeAdd() => new GameObject("iTween Camera Fade");

	public static void CameraFadeFrom(float amount, float time) { }

	public static void CameraFadeTo(float amount, float time) { }
}
