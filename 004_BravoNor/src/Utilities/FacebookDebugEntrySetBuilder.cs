/*
 * Builds debug menu entries for Facebook login, logout and the access token. Each entry pairs a
 * path string with a clickable notifier node. An entry is added only when the user service reports
 * a loaded user, so with no user the list is empty. Click listeners call the Nimble Facebook
 * bridge or write to the channel logger under the "NIM_EVT" channel.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Identity;

namespace BravoNor.Utilities
{
    public class FacebookDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        [Inject]
        public UserService UserService { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public List<KeyValuePair<String, DebugEntryNode>> BuildSet()
        {
            List<KeyValuePair<String, DebugEntryNode>> entrySet = new List<KeyValuePair<String, DebugEntryNode>>();
            AddLoginEntry(entrySet);
            AddLogoutEntry(entrySet);
            AddAccessTokenEntry(entrySet);
            // Entries are added in call order, so the menu lists login, then logout, then the
            // token.
            return entrySet;
        }

        private void AddLoginEntry(ICollection<KeyValuePair<String, DebugEntryNode>> targetSet)
        {
            if (!UserService.IsUserLoaded())
            {
                return;
            }
            NotifierDebugEntryNode entryNode = new NotifierDebugEntryNode();
            // TriggerLogin runs again on every click of this entry.
            entryNode.Clicked.AddListener(TriggerLogin);
            PushEntry(targetSet, "Facebook/Login", entryNode);
        }

        private void TriggerLogin()
        {
            // The login requests only the user_friends permission.
            string[] permissionsRequested = {"user_friends"};
            NimbleBridge_Facebook2.GetComponent().Login(permissionsRequested, (SimpleJSON.JSONNode data, NimbleBridge_Error error) =>
            {
                // On success the callback only logs; the returned data is not examined.
                if (error.IsNull())
                {
                    ChannelLogger.LogDebug("NIM_EVT", "FB Login probably worked");
                }
                else
                {
                    ChannelLogger.LogDebug("NIM_EVT", String.Format("Login callback with error.Code: {0}", error.GetCode()));
                }
            });
        }

        private void AddLogoutEntry(List<KeyValuePair<String, DebugEntryNode>> targetSet)
        {
            if (!UserService.IsUserLoaded())
            {
                return;
            }
            NotifierDebugEntryNode entryNode = new NotifierDebugEntryNode();
            entryNode.Clicked.AddListener(TriggerLogout);
            PushEntry(targetSet, "Facebook/Logout", entryNode);
        }

        private void TriggerLogout()
        {
            NimbleBridge_Facebook2.GetComponent().Logout();
        }

        private void AddAccessTokenEntry(List<KeyValuePair<String, DebugEntryNode>> targetSet)
        {
            if (!UserService.IsUserLoaded())
            {
                return;
            }
            // The token is read once, when the set is built. It appears in the entry path, and the
            // click listener captures that same value, so later clicks do not show a refreshed
            // token.
            string accessToken = NimbleBridge_Facebook2.GetComponent().GetAccessToken();
            String accessTokenEntry = "Facebook/AccessToken: " + accessToken;
            NotifierDebugEntryNode entryNode = new NotifierDebugEntryNode();
            entryNode.Clicked.AddListener(() => ChannelLogger.LogDebug("NIM_EVT", "Facebook access token: " + accessToken));
            PushEntry(targetSet, accessTokenEntry, entryNode);
        }

        /// <summary>
        /// Wraps the path and node in a KeyValuePair and appends it to the target collection.
        /// </summary>
        private static void PushEntry(ICollection<KeyValuePair<String, DebugEntryNode>> targetSet, String path, DebugEntryNode newNode)
        {
            targetSet.Add(new KeyValuePair<String, DebugEntryNode>(path, newNode));
        }
    }
}
