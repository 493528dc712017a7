/*
 * Builds the list of progression tracks and their nodes for automation clients and returns it as a
 * JSON-ready dictionary. HandleRequest resolves the progression utility and the data service from
 * the binder, adds fixed FTUE, global and PVE entries, and then adds one entry per plant hero and
 * per zombie hero progression name. GetNodesForProgression fills each entry from the matching
 * config. The result is Pass when the list holds any entry and Fail otherwise, and any exception
 * becomes Fail carrying its message.
 */
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Progression;
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;
using strange.framework.api;

namespace BravoNor.AutomationServer
{
    public class AutomationGetProgressionConfigurationRequestHandler
    {
        private readonly IInjectionBinder InjectionBinder;


        public AutomationGetProgressionConfigurationRequestHandler(IInjectionBinder injectionBinder)
        {
            InjectionBinder = injectionBinder;
        }

        public IDictionary<string, object> HandleRequest(AutomationGetProgressionConfigurationRequest request)
        {
            AutomationGetProgressionConfigurationResponseContainer container = new AutomationGetProgressionConfigurationResponseContainer(new AutomationGetProgressionConfigurationResponse());
            container.ResponseMessage.ProgressionList = new List<AutomationProgressionInfo>();
            // The binder lookups also run inside the try, so a failure to resolve them turns into
            // a Fail response rather than escaping.
            try
            {
                ProgressionUtility progressionUtility = InjectionBinder.GetInstance<ProgressionUtility>();
                ProgressionDataService progressionDataService = InjectionBinder.GetInstance<ProgressionDataService>();

                // If either service resolves to null, no entries are added and the count check
                // below reports Fail.
                if(progressionDataService != null && progressionUtility != null)
                {
                    // Add FTUE
                    AutomationProgressionInfo FTUEProgressionInfo = new AutomationProgressionInfo("FTUE", "FTUE");
                    // FTUE nodes get the plants faction here, and GetNodesForProgression also
                    // flags them IsFTUE.
                    FTUEProgressionInfo.NodeInfo = GetNodesForProgression(progressionDataService, "FTUE", "plants");
                    container.ResponseMessage.ProgressionList.Add(FTUEProgressionInfo);

                    // Add global
                    AutomationProgressionInfo globalProgressionInfo = new AutomationProgressionInfo("AutomatedGameProgression", "NonProgressive");
                    globalProgressionInfo.NodeInfo = GetNodesForProgression(progressionDataService, "AutomatedGameProgression", "plants");
                    container.ResponseMessage.ProgressionList.Add(globalProgressionInfo);

                    // Add PVE
                    AutomationProgressionInfo PVEProgressionInfo = new AutomationProgressionInfo("PVEProgression", "NonProgressive");
                    // The PVE entry is labelled PVEProgression, but its nodes come from the
                    // MainProgressionPath config, where nodes with zombie ids get their faction
                    // rewritten.
                    PVEProgressionInfo.NodeInfo = GetNodesForProgression(progressionDataService, "MainProgressionPath", "plants");
                    container.ResponseMessage.ProgressionList.Add(PVEProgressionInfo);

                    IEnumerable<string> plantsHeroProgressionList = progressionUtility.GetPlantProgressionNames();
                    IEnumerable<string> zombiesHeroProgressionList = progressionUtility.GetZombieProgressionNames();

                    // Add Heroes
                    foreach (string hero in plantsHeroProgressionList)
                    {
                        // Each hero's progression name serves both as the entry name and as the
                        // config id.
                        AutomationProgressionInfo progressionInfo = new AutomationProgressionInfo(hero, "plants");
                        progressionInfo.NodeInfo = GetNodesForProgression(progressionDataService, hero, "plants");
                        container.ResponseMessage.ProgressionList.Add(progressionInfo);
                    }

                    foreach (string hero in zombiesHeroProgressionList)
                    {
                        AutomationProgressionInfo progressionInfo = new AutomationProgressionInfo(hero, "zombies");
                        progressionInfo.NodeInfo = GetNodesForProgression(progressionDataService, hero, "zombies");
                        container.ResponseMessage.ProgressionList.Add(progressionInfo);
                    }
                }

                if (container.ResponseMessage.ProgressionList.Count > 0)
                {
                    container.ResponseMessage.Result = "Pass";
                }
                else
                {
                    container.ResponseMessage.Result = "Fail";
                    container.ResponseMessage.ResultMessage = "Unable to get progression data";
                }
            }
            catch (Exception e)
            {
                container.ResponseMessage.Result = "Fail";
                container.ResponseMessage.ResultMessage = e.Message;
            }

            return ConvertResponse(container);
        }

        private IDictionary<string, object> ConvertResponse(AutomationGetProgressionConfigurationResponseContainer responseMessage)
        {
            IDictionary<string, object> responseDictionary = null;
            if (responseMessage != null)
            {
                responseDictionary = AutomationObjectParser.ToJsonDictionary(responseMessage);
            }
            return responseDictionary;
        }

        /// <summary>
        /// Makes one AutomationNodeInfo per node id and passes the id's position in NodeIds as its
        /// index. If the config or its NodeIds is null, the access throws, and HandleRequest's
        /// catch turns that into Fail.
        /// </summary>
        private List<AutomationNodeInfo> GetNodesForProgression(ProgressionDataService progressionDataService, string progressionId, string faction)
        {
            List<AutomationNodeInfo> nodes = new List<AutomationNodeInfo>();

            ProgressionConfig progressionConfig = progressionDataService.GetProgressionConfig(progressionId);

            for (int index = 0; index < progressionConfig.NodeIds.Count; index++)
            {
                AutomationNodeInfo nodeInfo = new AutomationNodeInfo(progressionConfig.NodeIds[index], index, faction);
                // Progression ids are compared case-insensitively by lowercasing them first.
                if (progressionId.ToLower() == "ftue")
                {
                    nodeInfo.IsFTUE = true;
                }


                // Fix for zombie nodes
                if ((progressionId.ToLower() == "mainprogressionpath") && nodeInfo.Id.ToLower().Contains("zombie"))
                {
                    nodeInfo.Faction = "zombies";
                }


                nodes.Add(nodeInfo);
            }

            return nodes;
        }
    }
}
