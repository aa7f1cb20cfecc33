using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Number display (score, stage number, correct rate) that can count up to a value.
/// </summary>
public class UINumber : MonoBehaviour
{
	public Text NumberText;
	int Value;

	public void SetNumber(int value)
	{
		StopAllCoroutines();
		Value = value;
		NumberText.text = value.ToString();
	}

	/// <summary>
	/// Shows text such as "+85" as it is.
	/// </summary>
	public void SetNumber(string text)
	{
		StopAllCoroutines();
		NumberText.text = text;
	}

	/// <summary>
	/// Counts from the shown value up (or down) to value over time seconds.
	/// </summary>
	public void NumberTo(float time, int value)
	{
		StopAllCoroutines();
		StartCoroutine(CountTo(time, value));
	}

	IEnumerator CountTo(float time, int value)
	{
		int from = Value;
		for (float passed = 0; passed < time; passed += Time.deltaTime)
		{
			NumberText.text = (from + (int)((value - from) * passed / time)).ToString();
			yield return null;
		}
		SetNumber(value);
	}
}
