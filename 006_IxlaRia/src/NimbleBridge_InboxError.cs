/*
 * Declares the inbox error domain name and its numeric error codes.
 */
using System;
using UnityEngine;

public class NimbleBridge_InboxError
{
    #region Constants
    public const String     ERROR_DOMAIN = "InboxError";
    #endregion

    #region Constructors

    public NimbleBridge_InboxError () {}
    #endregion

    #region Types

    /// <summary>
    /// The values are explicit, running from 100 to 107, so reordering the members keeps each
    /// number unchanged.
    /// </summary>
    public enum Code
    {
        INBOX_SERVICE_NOT_READY = 100,
        INBOX_SERVER_CONNECTION_ERROR = 101,
        INBOX_SERVER_ERROR = 102,
        INBOX_SERVER_UNAUTHORIZED = 103,
        INBOX_SERVER_MESSAGE_INVALID = 104,
        INBOX_SERVER_RATE_LIMIT_REACHED = 105,
        INBOX_MESSAGE_PARSE_ERROR = 106,
        NEXUS_PERSONA_FETCH_FAILURE = 107,
    }
    #endregion
}
