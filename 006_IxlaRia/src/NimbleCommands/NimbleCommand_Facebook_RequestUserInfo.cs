/*
 * Fetches the logged-in player's own Facebook profile and stores the name, picture URL and
 * Facebook id in static fields of IxlaRiaUser. StartCommand checks the Facebook session and fails
 * at once without one. Otherwise the request callback finishes the command: Fail on an error
 * object or a null payload, Success after the fields are stored.
 */
using IxlaRia;
using Carrot;
using SimpleJSON;
using System.Collections.Generic;
using UnityEngine;

namespace NimbleCommands
{
    public class NimbleCommand_Facebook_RequestUserInfo : NimbleCommand
    {
        public NimbleCommand_Facebook_RequestUserInfo() : base()
        {
        }

        protected override void StartCommand()
        {
            RequestUserInfo();
        }

        public void RequestUserInfo()
        {

            if (NimbleFacebookWrapper.isLoggedIn)
            {
                IxlaRiaLog.Log("=> Attempting to fetch information of the player. The user is logged in.");
                // The picture field is requested so that the response carries the nested picture,
                // data, url path read in the callback.
                var fbQuery = new Dictionary<string, string>
                {
                    { "fields", "id,name,picture" }
                };

                NimbleFacebook.RequestUserInfo(fbQuery, FBUserInfoCallback);
            }

            else
            {
                IxlaRiaLog.LogError("=> Need to log into FB first to be able to fetch information about player's profile");
                status = CommandStatus.Fail;
                OnDone();
            }
        }

        private void FBUserInfoCallback(SimpleJSON.JSONNode data, NimbleBridge_Error error)
        {
            // An error counts as failure only when the object is non-null and not IsNull, so an
            // empty error object leads to the success path.
            if (error != null && !error.IsNull())
            {
                IxlaRiaLog.LogError("=> Error fetching info from Facebook");

                status = CommandStatus.Fail;
                OnDone();
            }

            else
            {
                IxlaRiaLog.Log("=> Successfully fetched user info from Facebook");

                if (data != null)
                {
                    IxlaRiaUser.StaticPlayerFBName = data["name"].Value;
                    IxlaRiaUser.StaticPlayerFBPicUrl = data["picture"]["data"]["url"].Value;
                    IxlaRiaUser.StaticPlayerFBId = data["id"].Value;

                    IxlaRiaLog.Log("=> Player Name: " + IxlaRiaUser.StaticPlayerFBName + ", picture URL: " + IxlaRiaUser.StaticPlayerFBPicUrl + ", FB ID: " + IxlaRiaUser.StaticPlayerFBId);

                    status = CommandStatus.Success;
                    OnDone();
                }

                else
                {
                    IxlaRiaLog.LogError("=> Something wrong with the processing of fetched data");
                    status = CommandStatus.Fail;
                    OnDone();
                }
            }
        }
    }
}
