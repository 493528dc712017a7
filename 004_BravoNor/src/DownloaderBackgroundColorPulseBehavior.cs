/*
 * Pulses a sprite's color back and forth between two colors.
 */
using UnityEngine;

public class DownloaderBackgroundColorPulseBehavior : MonoBehaviour
{
	public SpriteRenderer BackgroundSpriteRenderer;
	public Color FromColor;
	public Color ToColor;
	public float PulseDurationSeconds;
	
	private float ElapsedPulseTime;
	private bool FadingTo;
	
	/// <summary>
	/// The first half-cycle runs from FromColor toward ToColor.
	/// </summary>
	private void Start()
	{
		FadingTo = true;
	}

	private void Update()
	{
		// Elapsed time is smoothed rather than raw, so one long frame does not jump the pulse
		// ahead.
		ElapsedPulseTime += Time.smoothDeltaTime;
		if (FadingTo)
		{
			FadeTowardToColor();
		}
		else
		{
			FadeTowardFromColor();
		}
	}

	private void FadeTowardToColor()
	{
		// On reaching the duration, the color snaps to the end value and the timer restarts at
		// zero, dropping any overshoot; a duration of zero flips direction every frame.
		if (ElapsedPulseTime >= PulseDurationSeconds)
		{
			BackgroundSpriteRenderer.color = ToColor;
			FadingTo = false;
			ElapsedPulseTime = 0.0f;
			return;
		}
		
		// With a duration of 2 and 0.5 seconds elapsed, the lerp is a quarter of the way from
		// FromColor to ToColor.
		BackgroundSpriteRenderer.color = Color.Lerp(FromColor, ToColor, ElapsedPulseTime / PulseDurationSeconds);
	}

	private void FadeTowardFromColor()
	{
		if (ElapsedPulseTime >= PulseDurationSeconds)
		{
			BackgroundSpriteRenderer.color = FromColor;
			FadingTo = true;
			ElapsedPulseTime = 0.0f;
			return;
		}

		BackgroundSpriteRenderer.color = Color.Lerp(ToColor, FromColor, ElapsedPulseTime / PulseDurationSeconds);
	}
}
