/*
 * Shows an averaged frame rate on a sibling Text and disables itself if there is none. After each
 * second of unscaled time it shows the mean and colours it red below 10, yellow below 30,
 * otherwise green, then resets.
 */
using UnityEngine;
using UnityEngine.UI;

public class FrameRateGUI : MonoBehaviour
{
	private float updateInterval = 1.0f;

	private float accumilated = 0;
	private int frames = 0;
	private float timeleft;
	private Text _guiText;

	private void Awake()
	{
		_guiText = GetComponent<Text>();

		if (_guiText == null)
		{
			enabled = false;

			return;
		}

		timeleft = updateInterval;
	}

	private void Update()
	{
		timeleft -= Time.unscaledDeltaTime;
		// Averages per-frame rates rather than frames over time: frames of 0.01s and 0.1s give
		// (100+10)/2 = 55, not 2/0.11 ≈ 18.
		accumilated += 1.0f / Time.unscaledDeltaTime;

		++frames;

		// Interval ended - update GUI text and start new interval
		if (timeleft <= 0.0)
		{
			// display two fractional digits (f2 format)
			float fps = accumilated / frames;
			_guiText.text = System.String.Format("{0:F2} FPS", fps);

			if (fps < 10)
				_guiText.color = Color.red;
			else
				if (fps < 30)
				_guiText.color = Color.yellow;
			else
				_guiText.color = Color.green;

			timeleft = updateInterval;
			accumilated = 0.0F;
			frames = 0;
		}
	}
}
