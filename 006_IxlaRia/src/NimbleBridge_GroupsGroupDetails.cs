/*
 * Managed record of a group's details: creator, dates and sizes as longs, a type id, free-form
 * string attributes, roles, four join flags with a marker for overridden join options, a short
 * name and an invite key.
 */
using System.Collections.Generic;
public struct NimbleBridge_GroupsGroupDetails
{
  public long creator;
  public long dateCreated;
  public long size;
  public long maxSize;
  public long lastAccessDate;
  public string groupTypeId;
  public Dictionary<string, string> attributes;
  public NimbleBridge_GroupsGroupRole[] roles;
  public bool hasOverridenJoinOptions;
  public bool isFreeJoin;
  public bool canInviteToJoin;
  public bool isPasswordProtected;
  public bool canUserRequestMembership;
  public string shortName;
  public string inviteURLKey;
}
