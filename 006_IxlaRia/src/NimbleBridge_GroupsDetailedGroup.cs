/*
 * Reads a detailed group's settings from native code and turns them into a managed
 * NimbleBridge_GroupsGroupDetails. GetDetails receives NimbleBridge_GroupsGroupDetailsImpl by
 * value from the native getter, and ToGroupDetails then copies the scalars, converts the
 * attributes pointer into a dictionary, and converts the role array element by element.
 */
using System;
using System.Runtime.InteropServices;
using AOT;

/// <summary>
/// The layout mirrors the native details struct returned by value, so fields must keep this order
/// and these types.
/// </summary>
internal struct NimbleBridge_GroupsGroupDetailsImpl {
    public long creator;
    public long dateCreated;
    public long size;
    public long maxSize;
    public long lastAccessDate;
    public string groupTypeId;
    public IntPtr attributes;
    public NimbleBridge_GroupsGroupRoleArray rolesArray;
    /// <summary>
    /// By default a bool is marshalled as a 4-byte value, so U1 makes each of these flags occupy a
    /// single byte.
    /// </summary>
    [MarshalAs(UnmanagedType.U1)]
    public bool hasOverriddenJoinOptions;
    [MarshalAs(UnmanagedType.U1)]
    public bool isFreeJoin;
    [MarshalAs(UnmanagedType.U1)]
    public bool canInviteToJoin;
    [MarshalAs(UnmanagedType.U1)]
    public bool isPasswordProtected;
    [MarshalAs(UnmanagedType.U1)]
    public bool canUserRequestMembership;
    public string shortName;
    public string inviteURLKey;

    public NimbleBridge_GroupsGroupDetails ToGroupDetails() {
        NimbleBridge_GroupsGroupDetails ret = new NimbleBridge_GroupsGroupDetails();
        ret.creator = creator;
        ret.dateCreated = dateCreated;
        ret.size = size;
        ret.maxSize = maxSize;
        ret.lastAccessDate = lastAccessDate;
        ret.groupTypeId = groupTypeId;
        // The attributes pointer is converted into a managed dictionary here.
        ret.attributes = MarshalUtility.ConvertPtrToDictionary(attributes);
        // The native role buffer is read as rolesArray.size structs starting at rolesArray.roles.
        // Each struct is then converted with ToRole into a roles array sized from that same count.
        NimbleBridge_GroupsGroupRoleImpl[] roleImpls = MarshalUtility.ConvertPtrToArray<NimbleBridge_GroupsGroupRoleImpl>(rolesArray.size, rolesArray.roles);
        ret.roles = new NimbleBridge_GroupsGroupRole[rolesArray.size];
        int index = 0;
        foreach (NimbleBridge_GroupsGroupRoleImpl impl in roleImpls) {
            ret.roles[index] = impl.ToRole();
            index++;
        }
        ret.hasOverridenJoinOptions = hasOverriddenJoinOptions;
        ret.isFreeJoin = isFreeJoin;
        ret.canInviteToJoin = canInviteToJoin;
        ret.isPasswordProtected = isPasswordProtected;
        ret.canUserRequestMembership = canUserRequestMembership;
        ret.shortName = shortName;
        ret.inviteURLKey = inviteURLKey;
        return ret;
    }
}

public class NimbleBridge_GroupsDetailedGroup : NimbleBridge_GroupsGroup {

    [DllImport ("NimbleCInterface", EntryPoint="NimbleBridge_DetailedGroup_getDetails")]
    private static extern NimbleBridge_GroupsGroupDetailsImpl NimbleBridge_DetailedGroup_getDetails(NimbleBridge_GroupsDetailedGroup wrapper);

    internal NimbleBridge_GroupsDetailedGroup (IntPtr handle) : base (handle) {}

    /// <summary>
    /// Each call fetches a fresh snapshot from native code, so later native changes are not
    /// reflected in an already returned details object.
    /// </summary>
    public NimbleBridge_GroupsGroupDetails GetDetails () {
        return NimbleBridge_DetailedGroup_getDetails(this).ToGroupDetails();
    }
}
