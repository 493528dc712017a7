/*
 * Opens the Play Games achievements screen when Play Games is the active platform. The log line is
 * written either way.
 */
using GooglePlayGames;
using strange.extensions.command.impl;
using UnityEngine;

namespace IxlaRia 
{
    public class GoogleShowAchievementsScreenCommand : Command
    {
        public override void Execute()
        {
            var instanceOfAchievment = Social.Active as PlayGamesPlatform;
            if (instanceOfAchievment != null)
            {
                instanceOfAchievment.ShowAchievementsUI();
            }
            IxlaRiaLog.Log("GoogleShowAchievementsScreenCommand");
        }
    }
}
