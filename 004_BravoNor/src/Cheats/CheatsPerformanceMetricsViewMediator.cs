/*
 * Runs the performance overlay with a set of updaters chosen from the view's RunType. Data
 * sampling runs from a half-second coroutine and also from every Update signal. The text refresh
 * is driven by OnGUI but throttled to at most about once per second of wall-clock time. The
 * updater list is filled once in OnRegister and shared by both loops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BravoNor.AutomationServer;
using BravoNor.Common;
using strange.extensions.mediation.impl;

namespace BravoNor.Cheats
{
    public class CheatsPerformanceMetricsViewMediator : Mediator
    {
        /// <summary>
        /// The coroutine's wait between samples, in seconds of scaled game time.
        /// </summary>
        private const float FREQUENCY = 0.5f;
        /// <summary>
        /// Minimum wall-clock gap between text refreshes. The comparison is strict, so a refresh
        /// needs more than 1.0 s to have passed.
        /// </summary>
        private const double UPDATE_INTERVAL_IN_SECONDS = 1.0;

        private readonly List<PerformanceUpdater> Updaters = new List<PerformanceUpdater>();

        /// <summary>
        /// This starts at construction time, so the first text refresh comes just over a second
        /// after the mediator is built.
        /// </summary>
        private DateTime LastUpdate = DateTime.Now;

        [Inject]
        public CheatsPerformanceMetricsView View { private get; set; }

        [Inject]
        public AutomationServerData AutomationServerData { private get; set; }

        [Inject]
        public AssetBundleHeap AssetBundleHeap { private get; set; }

        public override void OnRegister()
        {
            CreateUpdaters();

            StartCoroutine(HandleUpdate());

            View.OnGUISignal.AddListener(UpdatePerformanceMetricsText);
            View.UpdateSignal.AddListener(UpdatePerformanceMetrics);
        }

        private void CreateUpdaters()
        {
            // Memory runs also add the miscellaneous updater, and only All adds the CPU updater.
            // Any other RunType adds nothing, which leaves both loops idle.
            switch (View.RunType)
            {
                case PerformanceRunType.Fps:
                    Updaters.Add(new FpsPerformanceUpdater(View));
                    break;
                case PerformanceRunType.Memory:
                    Updaters.Add(new MemoryPerformanceUpdater(View));
                    Updaters.Add(new MiscellaneousPerformanceUpdater(View, AutomationServerData, AssetBundleHeap));
                    break;
                case PerformanceRunType.All:
                    Updaters.Add(new FpsPerformanceUpdater(View));
                    Updaters.Add(new MemoryPerformanceUpdater(View));
                    Updaters.Add(new CpuPerformanceUpdater(View));
                    Updaters.Add(new MiscellaneousPerformanceUpdater(View, AutomationServerData, AssetBundleHeap));
                    break;
            }
        }

        private void UpdatePerformanceMetrics()
        {
            for (int i = 0; i < Updaters.Count; i++)
            {
                Updaters[i].UpdateData();
            }
        }

        private IEnumerator HandleUpdate()
        {
            // This never exits on its own. It stops only when the hosting behaviour stops its
            // coroutines, for example on destroy.
            while ((true))
            {
                UpdatePerformanceMetrics();
                yield return new UnityEngine.WaitForSeconds(FREQUENCY);
            }
        }


        private void UpdatePerformanceMetricsText()
        {
            DateTime now = DateTime.Now;

            // With LastUpdate at 10.0 s, a call at 10.9 s does nothing. A call at 11.2 s refreshes
            // the text and moves LastUpdate to 11.2 s.
            if (now.Subtract(LastUpdate).TotalSeconds > UPDATE_INTERVAL_IN_SECONDS)
            {
                LastUpdate = now;
                UpdateView();
            }
        }

        private void UpdateView()
        {
            for (int i = 0; i < Updaters.Count; i++)
            {
                Updaters[i].UpdateView();
            }
        }
    }
}
