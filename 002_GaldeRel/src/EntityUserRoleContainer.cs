/*
 * Finds, for one entity, the highest privilege depth that a set of assigned roles grants for each
 * privilege type. Each of the eight privilege properties passes its type to GetPrivilgeDepth. That
 * method matches each assigned role's Id against the RoleId of the supplied RoleContainers and
 * keeps the largest depth found. AvailableRoles is set only through its setter, so it must be
 * assigned before any privilege property is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GaldeRel.Crm.Common2011.Metadata;
using Microsoft.Xrm.Sdk;
using GaldeRel.Crm.Common2011;

public class EntityUserRoleContainer
{
    private EntityMetadata mEntityInfo;
    private List<Entity> mAvailableRoles;
    private List<RoleContainer> mRoleContainers;

    public EntityUserRoleContainer(EntityMetadata Entity, List<RoleContainer> Roles)
    {
        mEntityInfo = Entity;
        mRoleContainers=Roles;
    }

    public string EntityName
    {
        get
        {
            return mEntityInfo.DisplayName;
        }
    }

    public List<Entity> AvailableRoles
    {
        get
        {
            return mAvailableRoles;
        }
        set
        {
            mAvailableRoles = value;
        }
    }

    public int Create
    {
        get
        {
            return GetPrivilgeDepth(ePrivilegeType.Create);
        }
    }

    public int Read
    {
        get
        {
            return GetPrivilgeDepth(ePrivilegeType.Read);
        }
    }

    public int Write
    {
        get
        {
            return GetPrivilgeDepth(ePrivilegeType.Write);
        }
    }

    public int Delete
    {
        get
        {
            return GetPrivilgeDepth(ePrivilegeType.Delete);
        }
    }

    public int Append
    {
        get
        {
            return GetPrivilgeDepth(ePrivilegeType.Append);
        }
    }

    public int AppendTo
    {
        get
        {
            return GetPrivilgeDepth(ePrivilegeType.AppendTo);
        }
    }

    public int Assign
    {
        get
        {
            return GetPrivilgeDepth(ePrivilegeType.Assign);
        }
    }

    public int Share
    {
        get
        {
            return GetPrivilgeDepth(ePrivilegeType.Share);
        }
    }

    internal int GetPrivilgeDepth(ePrivilegeType Type)
    {
        // Stays -2 when AvailableRoles is empty or no role matches a container. For example, two
        // matching roles with depths 1 and 3 give Math.Max results of 1, then 3.
        int ret = -2;
        foreach (var AvailableRole in mAvailableRoles)
        {
            // Takes the first container whose RoleId equals the role's Id. A role with no matching
            // container is skipped.
            RoleContainer c = mRoleContainers.Where(RoleContainerTemp => RoleContainerTemp.RoleId == AvailableRole.Id).FirstOrDefault();
            if (c != null)
            {
                ret =Math.Max(ret, c.GetPrivilgeDepth(Type));
            }
        }
            
        return ret;
    }
}
