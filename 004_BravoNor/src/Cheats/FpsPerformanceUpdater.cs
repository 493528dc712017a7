/*
 * Tracks frame rate for the performance cheat view: each UpdateSignal dispatch records one frame's
 * fps, UpdateData folds the frames gathered since its last call into current, average, low and
 * high values and starts a new interval, and UpdateView copies the cached strings into the view's
 * text fields. The reset button clears only the average, low and high statistics; the
 * under-threshold count and total frame count keep running.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BravoNor.Cheats
{
	public class FpsPerformanceUpdater : PerformanceUpdater
	{
		private const float MIN_FPS_THRESHOLD = 30.0f;
		private const float FREQUENCY = 0.5f;
		private const int NB_DECIMAL = 1;

		private readonly CheatsPerformanceMetricsView View;

		private readonly List<float> FrameIntervals = new List<float>();
		private float Accum = 0.0f;
		private int FramesThisInterval = 0;
		private long TotalFramesCount = 0;

		private string SFps;

		private string AverageFpsString;
		private string LowFpsString;
		private string HighFpsString;
		private bool FirstUpdate = true;
		private int FpsUnderThresholdCount;

		private float AverageFps;
		private float LowFps = float.MaxValue;
		private float HighFps;
		private float TotalFpsSamples;

		public FpsPerformanceUpdater(CheatsPerformanceMetricsView view)
		{
			View = view;
			View.UpdateSignal.AddListener(UpdatePerformanceMetrics);
			View.OnResetCountersButtonClickedSignal.AddListener(ResetCounters);
		}

		private void ResetCounters()
		{
			TotalFpsSamples = 0.0f;
			AverageFps = 0.0f;
			LowFps = float.MaxValue;
			HighFps = 0.0f;
		}

		private void UpdatePerformanceMetrics()
		{
			float fps = Time.timeScale / Time.deltaTime;
			FrameIntervals.Add(fps);
			Accum += fps;

			// The very first recorded frame is never counted as slow, and neither is any frame
			// whose fps is not positive.
			if (!FirstUpdate && fps > 0.0f && fps < MIN_FPS_THRESHOLD)
			{
				FpsUnderThresholdCount++;
			}

			FramesThisInterval++;
			TotalFramesCount++;
			FirstUpdate = false;
		}

		public void UpdateData()
		{
			// With no frames since the last call this is 0/0, but the guard below then leaves
			// every string unchanged; TotalFpsSamples is incremented even in that case.
			var fps = Accum / FramesThisInterval;

			TotalFpsSamples++;

			if (FramesThisInterval > 0)
			{
				SFps = GetFpsString(fps);
				// Running mean over intervals: with a previous average of 50 and TotalFpsSamples
				// now 3, a new interval fps of 56 gives (50*2+56)/3 = 52.
				AverageFps = (AverageFps * (TotalFpsSamples - 1.0f) + fps) / TotalFpsSamples;

				AverageFpsString = GetFpsString(AverageFps);

				if (fps < LowFps)
				{
					LowFps = fps;
					LowFpsString = GetFpsString(fps);
				}

				if (fps > HighFps)
				{
					HighFps = fps;
					HighFpsString = GetFpsString(fps);
				}
			}

			// Reset for new interval
			Accum = 0.0f;
			FramesThisInterval = 0;
			FrameIntervals.Clear();
		}

		public void UpdateView()
		{
			View.CurrentFpsText.text = SFps;
			View.AverageFpsText.text = AverageFpsString;
			View.LowFpsText.text = LowFpsString;
			View.HighFpsText.text = HighFpsString;
			View.FpsUnderThresholdCountText.text = FpsUnderThresholdCount.ToString();
			View.FrameCountText.text = TotalFramesCount.ToString();
		}

		private string GetFpsString(float fps)
		{
			return fps.ToString("f" + Mathf.Clamp(NB_DECIMAL, 0, 10));
		}
	}
}
