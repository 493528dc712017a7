/*
 * Unity view for the performance overlay that only relays engine callbacks. OnGUI and Update each
 * dispatch a signal, and Awake binds the reset button to a third. The mediator listens to these
 * and writes formatted values back through UpdateText. RunType is not serialized, so it keeps the
 * enum default unless code sets it before the mediator reads it.
 */
using System;
using BravoNor.AutomationServer;
using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Cheats
{
    public class CheatsPerformanceMetricsView : View
    {
        public Signal OnGUISignal = new Signal();
        public Signal UpdateSignal = new Signal();
        public Signal OnResetCountersButtonClickedSignal = new Signal();

        public Button ResetCountersButton;
        public TextMeshProUGUI CurrentFpsText;
        public TextMeshProUGUI AverageFpsText;
        public TextMeshProUGUI LowFpsText;
        public TextMeshProUGUI HighFpsText;
        public TextMeshProUGUI FpsUnderThresholdCountText;

        public TextMeshProUGUI ProfilerTotalAllocatedMemoryText;
        public TextMeshProUGUI TotalResidentSizeText;
        public TextMeshProUGUI GcTotalAllocatedMemoryText;

        public TextMeshProUGUI TotalCpuUsageText;

        public TextMeshProUGUI GcCollectionCountText;
        public TextMeshProUGUI FrameCountText;

        public TextMeshProUGUI AudioCopyFromAssetBundlesText;
        public TextMeshProUGUI UsedHeapSize;
        public TextMeshProUGUI HeapSize;

        public TextMeshProUGUI NumLoadedBundles;

        [NonSerialized]
        public PerformanceRunType RunType;

        protected override void Awake()
        {
            base.Awake();
            ViewUtils.BindSignalToButton(ResetCountersButton, OnResetCountersButtonClickedSignal);
        }

        /// <summary>
        /// OnGUI can run several times per frame, and the mediator throttles its text refresh by
        /// time for that reason.
        /// </summary>
        void OnGUI()
        {
            OnGUISignal.Dispatch();
        }

        void Update()
        {
            UpdateSignal.Dispatch();
        }

        public void UpdateText(TextMeshProUGUI textField, string text)
        {
            // Null fields and null or empty text are skipped, so an unassigned field or an empty
            // reading keeps the previous text.
            if (null != textField && !string.IsNullOrEmpty(text))
            {
                textField.text = text;
            }
        }
    }
}
