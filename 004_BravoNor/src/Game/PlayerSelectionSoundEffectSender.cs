/*
 * Sends the audio events for a match setup: hero events for both players, the current node,
 * faction music, and a background event named after the board prefab's file name, which is passed
 * through the sanitizer before use.
 */
using System;
using BravoNor.Audio;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Records;
using UnityEngine;

namespace BravoNor.Game
{
    public class PlayerSelectionSoundEffectSender
    {
        [Inject]
        public SoundManagerInterface SoundManagerInterface { private get; set; }

        public void SendPlayerSelectionSoundEvents(string heroId, string opponentHeroId, string nodeId, FactionType localPlayerFaction, string currentBoardName)
        {
            SoundManagerInterface.GenericSoundEvent("Meta_SetHeroPlayer_" + heroId, null);
            SoundManagerInterface.GenericSoundEvent("Meta_SetHeroOpponent_" + opponentHeroId, null);
            SoundManagerInterface.GenericSoundEvent("Meta_CurrentNode_" + nodeId, null);
            SoundManagerInterface.MusicEvent(localPlayerFaction);
            string boardName = StripPathFromPrefabPath(currentBoardName);
            string sanitizedBoardName = AudioEventNameSanitizer.Sanitize(boardName);
            SoundManagerInterface.GenericSoundEvent("Meta_Background_" + sanitizedBoardName, null);
        }

        /// <summary>
        /// Keeps only the part after the last '/', e.g. "Boards/Garden" gives "Garden"; a name with
        /// no '/' is returned whole.
        /// </summary>
        private string StripPathFromPrefabPath(string prefabPath)
        {
            string[] pathList = prefabPath.Split('/');
            return pathList[pathList.Length - 1];
        }
    }
}
