using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-object wrapper around iTween, with start (Form) and end (To) values preset in the inspector.
/// </summary>
public class Tool_iTween : MonoBehaviour
{
	[System.Serializable]
	public class SetMode
	{
		public Vector3 Form;
		public Vector3 To;
	}

	public SetMode MoveSetMode = new SetMode();
	public SetMode ScaleSetMode = new SetMode();
	public SetMode RotationSetMode = new SetMode();

	/// <summary>
	/// Moves in local space, so a re-parented object can be moved onto its new parent.
	/// </summary>
	public void MoveTo(Vector3 pos, float time, iTween.EaseType ease = iTween.EaseType.linear)
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", pos, "time", time, "easetype", ease, "islocal", true));
	}

	/// <summary>
	/// The flag is false at every call site.
	/// </summary>
	public void ScaleTo(bool flag, Vector3 scale, float time, iTween.EaseType ease = iTween.EaseType.linear)
	{
		iTween.ScaleTo(gameObject, iTween.Hash("scale", scale, "time", time, "easetype", ease));
	}

	public void ColorTo(Color color, float time)
	{
		GetComponent<Image>().CrossFadeColor(color, time, true, true);
	}

	public void RotateTo(Vector3 rotation, float time, iTween.EaseType ease)
	{
		iTween.RotateTo(gameObject, iTween.Hash("rotation", rotation, "time", time, "easetype", ease));
	}

	/// <summary>
	/// Plays the preset scale: from Form to To.
	/// </summary>
	public void ScaleSet()
	{
		transform.localScale = ScaleSetMode.Form;
		ScaleTo(false, ScaleSetMode.To, 0.5f, iTween.EaseType.easeOutBack);
	}

	/// <summary>
	/// Plays the preset rotation: from Form to To.
	/// </summary>
	public void RotationSet()
	{
		RotateTo(RotationSetMode.To, 0.5f, iTween.EaseType.easeOutBack);
	}
}
