/*
 * Builds the Performance debug menu entries as path and node pairs. One entry starts a fixed
 * automated Plants game, three toggle performance metrics by run type, one picks an async load
 * delay and one writes the recorded timings to JSON files. The click handlers call back into this
 * builder's injected signals, config and logger. The list order follows the Add calls in BuildSet.
 */
using System.Collections.Generic;
using BravoNor.AutomationServer;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Cheats.Automation
{
    public class PerformanceDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        [Inject] public PlayAutomatedGameSignal PlayAutomatedGameSignal { private get; set; }
        [Inject] public DebugConfig DebugConfig { private get; set; }
        [Inject] public ShowPerformanceMetricsSignal ShowPerformanceMetricsSignal { private get; set; }
        [Inject] public HidePerformanceMetricsSignal HidePerformanceMetricsSignal { private get; set; }
        [Inject] public AutomationServerData AutomationData { private get; set; }
        [Inject] public JsonClassDeserializationWrapper JsonWrapper { private get; set; }
        [Inject] public ChannelLogger Logger { private get; set; }

        public List<KeyValuePair<string, DebugEntryNode>> BuildSet()
        {
            var set = new List<KeyValuePair<string, DebugEntryNode>>();

            AddPlayAutomatedGameEntry(set);
            AddMetricsToggles(set);
            AddAsyncLoadDelayMenu(set);
            AddPrintTimingsEntry(set);

            return set;
        }

        private void AddPrintTimingsEntry(List<KeyValuePair<string, DebugEntryNode>> builtSet)
        {
            var entry = new NotifierDebugEntryNode();
            entry.Clicked.AddListener(PrintTimedData);
            PushEntry(builtSet, "Performance/Print Timings", entry);
        }

        private void AddPlayAutomatedGameEntry(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            const string PATH = "Performance/Play automated game";
            var newNode = new NotifierDebugEntryNode();
            newNode.Clicked.AddListener(BuildAndDispatchAutomatedGamePlay);
            PushEntry(targetSet, PATH, newNode);
        }

        private void PrintTimedData()
        {
            PrintAllTimings();
            // The two files are written one after the other, so if the first write throws, the
            // second file is not written.
            PrintTimingSteps();
        }

        private void PrintTimingSteps()
        {
            var timingstepString = JsonWrapper.SerializePretty(AutomationData.TimingSteps.GetType(), AutomationData.TimingSteps);
            // The file goes under Application.persistentDataPath and replaces any earlier file of
            // the same name on each click.
            var filePath = UnityEngine.Application.persistentDataPath + "/timing_steps.json";
            System.IO.File.WriteAllText(filePath, timingstepString);
            Logger.LogDebug("COMMANDS", "Printed timing steps to : " + filePath);
        }

        private void PrintAllTimings()
        {
            var metricString = JsonWrapper.SerializePretty(AutomationData.Timings.GetType(), AutomationData.Timings);
            var filePath = UnityEngine.Application.persistentDataPath + "/timings.json";
            System.IO.File.WriteAllText(filePath, metricString);
            Logger.LogDebug("COMMANDS", "Printed command timings to : " + filePath);
        }

        private void BuildAndDispatchAutomatedGamePlay()
        {
            // Fixed request: the node and progression ids are passed as they are, and the hero
            // select screen is skipped.
            var request = new AutomationStartGameRequest
            {
                NodeId = "AutoPlay_Node_Plants",
                ProgressionId = "AutomatedGameProgression",
                SkipHeroSelectScreen = true
            };
            PlayAutomatedGameSignal.Dispatch(request);
        }

        private void AddMetricsToggles(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            AddMetricsToggle(targetSet, PerformanceRunType.All);
            AddMetricsToggle(targetSet, PerformanceRunType.Fps);
            AddMetricsToggle(targetSet, PerformanceRunType.Memory);
        }

        private void AddMetricsToggle(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet, PerformanceRunType runType)
        {
            const string PATH = "Performance/Toggle Metrics : ";
            var entry = new NotifierDebugEntryNode();
            // The lambda captures this call's runType, so each of the three entries passes its own
            // type.
            entry.Clicked.AddListener(() => ToggleMetrics(runType));
            // The path ends in the enum name; for example, Fps gives Performance/Toggle Metrics :
            // Fps.
            PushEntry(targetSet, PATH + runType, entry);
        }

        private void ToggleMetrics(PerformanceRunType runType)
        {
            // All three toggles share this one flag. When metrics are visible, any toggle hides
            // them and its runType goes unused; for example, showing All and then clicking the Fps
            // entry hides the metrics rather than switching to Fps.
            if (DebugConfig.PerformanceMetricsVisible)
            {
                HidePerformanceMetricsSignal.Dispatch();
            }
            else
            {
                ShowPerformanceMetricsSignal.Dispatch(runType);
            }

            // Flipped after the dispatch so the next click does the opposite.
            DebugConfig.PerformanceMetricsVisible = !DebugConfig.PerformanceMetricsVisible;
        }

        private void AddAsyncLoadDelayMenu(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            DebugConfig config = DebugConfig;
            List<float> possibleDelayValues = new List<float> { 0.0f, 0.5f, 1.0f, 3.0f };
            var newNode = new SetLoadDelayAmountDebugNode(config, possibleDelayValues);
            // The label embeds the delay read when the set is built; for example, 3 gives
            // Performance/Set Load Delay (3).
            string path = "Performance/Set Load Delay (" + DebugConfig.AsyncLoadingDelayAmount + ")";
            PushEntry(targetSet, path, newNode);
        }

        private static void PushEntry(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet, string path, DebugEntryNode newNode)
        {
            // Entries are appended with no check for a repeated path.
            targetSet.Add(new KeyValuePair<string, DebugEntryNode>(path, newNode));
        }
    }
}
