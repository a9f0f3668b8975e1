/*
 * Wraps a CRM role entity and its RolePrivilege list, exposing one integer depth per privilege
 * type for editing. Setting AvailablePrivileges pairs each privilege the role already holds with
 * its type from the metadata, as a RolePrivilegeContainer. The per-type properties then read and
 * write depths through those containers, adding a new container when the role lacks a privilege.
 * Each container keeps its starting depth, so IsDirty can report edits. Until AvailablePrivileges
 * is set to a non-empty list, depth getters return -2 and setters do nothing.
 */
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using System;
using System.Collections.Generic;
using System.Linq;


public class RoleContainer
{
    private Entity mRole;
    private List<RolePrivilege> mRolePrivileges;
    private List<RolePrivilegeContainer> mRolePrivilegeContainers;
    private List<SecurityPrivilegeMetadata> mAvailablePrivileges;

    public RoleContainer(Entity Role, List<RolePrivilege> Privileges) {
        mRole = Role;
        mRolePrivileges = Privileges;
        mRolePrivilegeContainers = new List<RolePrivilegeContainer>();
    }

    /// <summary>
    /// The clone shares the same entity and privilege list objects, but starts with an empty
    /// container list and no AvailablePrivileges, so its depth getters return -2 until metadata is
    /// assigned again.
    /// </summary>
    public RoleContainer Clone() {
        return new RoleContainer(mRole,mRolePrivileges);
    }

    public string RoleName
    {
        get { return mRole.Attribute<string>("name"); }
    }
    public string BusinessUnit
    {
        get { return mRole.Attribute<EntityReference>("businessunitid").Name; }
    }

    /// <summary>
    /// Is true as soon as one container reports a change; an empty container list gives false.
    /// </summary>
    public bool IsDirty
    {
        get
        {
            foreach (RolePrivilegeContainer container in RolePrivilegeContainers)
                if (container.IsDirty)
                    return true;
            return false;
        }
    }

    public Guid RoleId
    {
        get { return mRole.Id; }
    }
    public List<RolePrivilege> RolePrivileges
    {
        get { return mRolePrivileges; }
    }

    public List<RolePrivilegeContainer> RolePrivilegeContainers
    {
        get { return mRolePrivilegeContainers; }
    }

    public List<SecurityPrivilegeMetadata> AvailablePrivileges
    {
        get { return mAvailablePrivileges; }
        // Containers are matched by privilege id and type, while the role's privileges are looked
        // up by id only. Existing containers are kept, so assigning the same metadata again adds
        // no duplicates. Metadata entries the role does not hold get no container here;
        // SetPrivilegeDepth adds those later. Containers built here are not flagged new, so they
        // count as dirty only when their depth moves away from the loaded value.
        set
        {
            mAvailablePrivileges = value;
            if (mAvailablePrivileges != null && mAvailablePrivileges.Count > 0)
            {
                foreach (var Privilege in mAvailablePrivileges)
                {
                    RolePrivilegeContainer Container = RolePrivilegeContainers.Where(PrivilegeTemp => PrivilegeTemp.PrivilegeId == Privilege.PrivilegeId && PrivilegeTemp.PrivilegeType ==Privilege.PrivilegeType).FirstOrDefault();
                    if (Container == null)
                    {
                        RolePrivilege Role = RolePrivileges.Where(PrivilegeTemp => PrivilegeTemp.PrivilegeId == Privilege.PrivilegeId).FirstOrDefault();
                        if (Role != null)
                        {
                            Container = new RolePrivilegeContainer(Role, Privilege.PrivilegeType, false);
                            RolePrivilegeContainers.Add(Container);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each of the eight depth properties goes through GetPrivilgeDepth and SetPrivilegeDepth with
    /// its own privilege type.
    /// </summary>
    public int Create
    {
        get
        {
            return GetPrivilgeDepth(ePrivilegeType.Create);
        }
        set
        {
            SetPrivilegeDepth(ePrivilegeType.Create, value);
        }
    }

    public int Read
    {
        get
        {
            return GetPrivilgeDepth(ePrivilegeType.Read);
        }
        set
        {
            SetPrivilegeDepth(ePrivilegeType.Read, value);
        }
    }

    public int Write
    {
        get
        {
            return GetPrivilgeDepth(ePrivilegeType.Write);
        }
        set
        {
            SetPrivilegeDepth(ePrivilegeType.Write, value);
        }
    }

    public int Delete
    {
        get
        {
            return GetPrivilgeDepth(ePrivilegeType.Delete);
        }
        set
        {
            SetPrivilegeDepth(ePrivilegeType.Delete, value);
        }
    }

    public int Append
    {
        get
        {
            return GetPrivilgeDepth(ePrivilegeType.Append);
        }
        set
        {
            SetPrivilegeDepth(ePrivilegeType.Append, value);
        }
    }

    public int AppendTo
    {
        get
        {
            return GetPrivilgeDepth(ePrivilegeType.AppendTo);
        }
        set
        {
            SetPrivilegeDepth(ePrivilegeType.AppendTo, value);
        }
    }
    public int Assign
    {
        get
        {
            return GetPrivilgeDepth(ePrivilegeType.Assign);
        }
        set
        {
            SetPrivilegeDepth(ePrivilegeType.Assign, value);
        }
    }

    public int Share
    {
        get
        {
            return GetPrivilgeDepth(ePrivilegeType.Share);
        }
        set
        {
            SetPrivilegeDepth(ePrivilegeType.Share, value);
        }
    }

    /// <summary>
    /// Returns the depth of the first container of this type whose privilege id appears in the
    /// metadata. It returns -1 when the metadata offers this type but no such container exists, and
    /// -2 when the type is not offered or no metadata is set. Example: the metadata has Read and
    /// Write and the role holds only Read, so Read gives its depth, Write gives -1 and Share gives
    /// -2.
    /// </summary>
    internal int GetPrivilgeDepth(ePrivilegeType PrivilegeType)
    {
        if (mAvailablePrivileges != null && mAvailablePrivileges.Count > 0)
        {
            var AvailablePrivilegeIds = mAvailablePrivileges.Select(Privilege => Privilege.PrivilegeId).ToList();
            var role = RolePrivilegeContainers.Where(Privilege => Privilege.PrivilegeType == PrivilegeType && AvailablePrivilegeIds.Contains(Privilege.PrivilegeId)).FirstOrDefault();
            if (role != null) return role.Depth;
            if (mAvailablePrivileges.Where(Privilege => Privilege.PrivilegeType == PrivilegeType).FirstOrDefault() != null)
                return -1;
            return -2;
        }
        return -2;
    }

    /// <summary>
    /// With no container for the type, it takes the first metadata entry of that type and adds a
    /// container flagged new, holding the given depth. If the metadata lacks the type, the call
    /// changes nothing.
    /// </summary>
    internal void SetPrivilegeDepth(ePrivilegeType PrivilegeType, int PrivilegeDepth)
    {
        if (mAvailablePrivileges != null && mAvailablePrivileges.Count > 0)
        {
            var AvailablePrivilegeIds = mAvailablePrivileges.Select(Privilege => Privilege.PrivilegeId).ToList();
            var role = RolePrivilegeContainers.Where(Privilege => Privilege.PrivilegeType == PrivilegeType && AvailablePrivilegeIds.Contains(Privilege.PrivilegeId)).FirstOrDefault();
            if (role == null)
            {
                SecurityPrivilegeMetadata meta = mAvailablePrivileges.Where(Privilege => Privilege.PrivilegeType == PrivilegeType).FirstOrDefault();
                if (meta != null)
                {
                    RolePrivilege Priv = new RolePrivilege(PrivilegeDepth, meta.PrivilegeId);
                    role = new RolePrivilegeContainer(Priv, meta.PrivilegeType, true);
                    RolePrivilegeContainers.Add(role);
                }
            }
            else role.Depth = PrivilegeDepth;
        }
    }
}

public class RolePrivilegeContainer
{
    private bool mIsNew;
    private int mOriginalDepth;
    private ePrivilegeType mType;
    private RolePrivilege mRolePrivilege;

    public RolePrivilegeContainer(RolePrivilege RolePrivilege, ePrivilegeType Type, bool IsNew)
    {
        mRolePrivilege = RolePrivilege;
        mIsNew = IsNew;
        // The depth at construction becomes the baseline that IsDirty compares against.
        mOriginalDepth = (int)RolePrivilege.Depth;
        mType = Type;
    }

    public bool IsDirty
    {
        // A new container is dirty unless its depth is -1, the value GetPrivilgeDepth uses for a
        // privilege that is offered but not held. An existing container is dirty whenever its
        // depth differs from the baseline.
        get { return (mIsNew && Depth != -1) || (!mIsNew && !(Depth == mOriginalDepth)); }
    }


    public int Depth
    {
        get { return (int)mRolePrivilege.Depth; }
        // The int is cast to the SDK PrivilegeDepth enum and written into the wrapped
        // RolePrivilege. For containers built from the role's list, this is the same object held
        // in that list.
        set { mRolePrivilege.Depth = (PrivilegeDepth)value; }
    }

    /// <summary>
    /// Makes the current depth the new baseline and stops treating the container as new, so IsDirty
    /// turns false until the next change.
    /// </summary>
    public void Reset()
    {
        mIsNew = false;
        mOriginalDepth = Depth;
    }

    public ePrivilegeType PrivilegeType
    {
        get { return mType; }
    }

    public RolePrivilege RolePrivilege
    {
        get { return mRolePrivilege;}
    }

    public Guid PrivilegeId
    {
        get { return mRolePrivilege.PrivilegeId;}
    }
}
