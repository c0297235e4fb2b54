using UnityEngine;

/// <summary>
/// Counts the label on this object up from 0 to endingValue, a thirtieth of it each frame, also
/// while time is frozen.
/// </summary>
public class NGUICountingLabelScript : MonoBehaviour
{
	public int endingValue;
	private int currentValue;

	void Update()
	{
		if (currentValue < endingValue)
		{
			currentValue = System.Math.Min(endingValue, currentValue + System.Math.Max(1, endingValue / 30));
			GetComponent<UILabel>().text = currentValue.ToString();
		}
	}
}
