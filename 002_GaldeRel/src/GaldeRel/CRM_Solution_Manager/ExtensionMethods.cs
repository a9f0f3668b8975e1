/*
 * Extension methods that look up Visual Studio automation objects (output panes, projects, code
 * elements, properties, commands, command bar controls) and CRM attribute metadata by name, plus
 * small string, reflection, threading and DataRow helpers. The name lookups scan their collection
 * in order and return the first exact, case-sensitive match. A missing name gives null or false
 * rather than an exception. The Organization Service region hands each call to an ObjectHelper
 * method, and the Proxies region wraps retrieved Entity records in BaseProxyClass subclasses
 * through their Entity-taking constructor.
 */
using EnvDTE;
using CRM_Solution_Manager_Common.ProxyClasses;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;

namespace GaldeRel.CRM_Solution_Manager
{
    public static class ExtensionMethods
    {
        public static bool Contains(this OutputWindowPanes panes, string PaneName )
        {
            // Built on Find, so it matches the same pane that Find would return.
            return Find(panes, PaneName) != null;
        }

        public static OutputWindowPane Find(this OutputWindowPanes panes, string PaneName)
        {
            // Cast is needed because OutputWindowPanes is a non-generic COM collection. The string
            // == comparison is ordinal, so "Build" will not match "build".
            return panes.Cast<OutputWindowPane>().Where(Pane => Pane.Name == PaneName).FirstOrDefault();
        }

        public static ConstructorInfo GetConstructorRecursive(this Type type, params Type[] types)
        {
            var result = type.GetConstructor(types);

            // The loop body is empty because the header does all the work. While no match exists,
            // it moves to the next base type and asks it for a public constructor with exactly
            // these parameter types. It stops at the first hit or after the topmost type. Invoking
            // a constructor found on a base type creates an instance of that base type, not of the
            // original type.
            for (var baseType = type.BaseType; result == null && baseType != null; result = baseType.GetConstructor(types), baseType = baseType.BaseType)
            {
            }

            return result;
        }

        public static bool Contains(this AttributeMetadata[] AttributeCollection, string AttributeName)
        {
            return Find( AttributeCollection, AttributeName) != null;
        }

        public static T Item<T>(this AttributeMetadata[] AttributeCollection, string AttributeName)  where T : AttributeMetadata
        {
            var AttributeTemp = Find(AttributeCollection, AttributeName);

            if (AttributeTemp != null)
                return (T) AttributeTemp;
            else
                return null;
        }

        public static AttributeMetadata Find(this AttributeMetadata[] AttributeCollection, string AttributeName)
        {
            // Matches on LogicalName, exact and case-sensitive, returning the first attribute in
            // array order.
            foreach (AttributeMetadata AttributeTemp in AttributeCollection)
                if (AttributeTemp.LogicalName == AttributeName)
                    return AttributeTemp;

            return null;
        }

        public static void InvokeEx<T>(this T @this, Action<T> action) where T : ISynchronizeInvoke
        {
            // From a thread other than the one owning the target, Invoke marshals the call and
            // blocks until the action finishes. Otherwise the action runs inline on the current
            // thread.
            if (@this.InvokeRequired)
            {
                // The target itself is passed as the single argument that Action<T> expects.
                @this.Invoke(action, new object[] { @this });
            }
            else
            {
                action(@this);
            }
        }

        public static List<Project> ToList(this Projects ProjectsCollection)
        {
            // Copies the COM collection into a list at call time, so later changes to the
            // solution's projects are not reflected.
            return ( from ProjectTemp in ProjectsCollection.Cast<Project>() select ProjectTemp ).ToList();
        }

        public static string SurroundWithQuotes(this string value)
        {
            // Inner quotes are not escaped, so abc gives "abc" and a"b gives "a"b". A null value
            // gives just the two quote marks, since concatenation treats null as empty.
            return '"' + value + '"';
        }

        public static object Field(this DataRow Row, string Field)
        {
            // Columns are matched by position: the index into ItemArray is the same index into
            // Table.Columns, and the names are compared exactly.
            for (int i = 0; i < Row.ItemArray.Count(); i++)
            {
                DataColumn column = Row.Table.Columns[i];

                if (column.ColumnName == Field)
                    return Row.ItemArray[i];
            }

            for (int i = 0; i < Row.ItemArray.Count(); i++)
            {
                DataColumn column = Row.Table.Columns[i];

                if (column.ColumnName == Field)
                    return Row.ItemArray[i];
            }

            // Null means no column has that name. A column that exists but holds no value returns
            // DBNull.Value instead, so the two cases stay distinguishable.
            return null;
            }

        public static string GetPublicKeyTokenAsString(this AssemblyName AssemblyName)
        {
            byte[] bytes = AssemblyName.GetPublicKeyToken();
            // An unsigned assembly has an empty or missing token, and this gives null rather than
            // an empty string.
            if ((bytes == null) || (bytes.Length == 0)) { return null; }
            // Each byte becomes two uppercase hex digits, so the bytes 0x0A and 0xFF give "0AFF".
            return string.Join(string.Empty, bytes.Select(b => b.ToString("X2")));
        }

        public static bool Contains(this CodeElements Elements, string ElementName)
        {
            // Compares FullName, so callers must pass the namespace-qualified name. A simple name
            // like "MyClass" will not match "Ns.MyClass".
            foreach (CodeElement ElementTemp in Elements)
                if (ElementTemp.FullName == ElementName)
                    return true;

            return false;
        }

        public static bool Contains(this Properties Properties, string PropertyName)
        {
            // A project item without a property collection counts as not containing the property.
            if (Properties == null)
                return false;

            foreach (Property PropertyTemp in Properties)
                if (PropertyTemp.Name == PropertyName)
                    return true;

            return false;
        }

        public static bool Contains(this Commands Commands, string CommandName)
        {
            // Unlike the Properties overloads, this one has no null check on the collection.
            foreach (Command CommandTemp in Commands)
                if (CommandTemp.Name == CommandName)
                    return true;

            return false;
        }

        public static Property Item(this Properties Properties, string PropertyName)
        {
            if (Properties == null)
                return null;

            foreach (Property PropertyTemp in Properties)
                if (PropertyTemp.Name == PropertyName)
                    return PropertyTemp;

            return null;
        }

        public static void Remove(this Commands Commands, string CommandName)
        {
            // The existence check comes first, so removing a command that is not registered does
            // nothing.
            if (Contains(Commands, CommandName))
                Commands.Item(CommandName, -1).Delete();
        }

        public static CommandBarControl Find(this CommandBarControls Controls, string ControlCaption)
        {
            // The caption must match exactly, including case.
            foreach (CommandBarControl ControlTemp in Controls)
                if (ControlTemp.Caption == ControlCaption)
                    return ControlTemp;

            return null;
        }

        public static CommandBarControl FirstOrDefault(this CommandBarControls Controls)
        {
            // Returns the first control in enumeration order, or null when the collection is
            // empty. It is needed because CommandBarControls offers no generic enumeration for
            // LINQ.
            foreach (CommandBarControl ControlTemp in Controls)
                return ControlTemp;

            return null;
        }

        public static string RemoveSpaces(this string Value)
        {
            string ValueTemp = string.Empty;

            // Only the plain space character is dropped, so tabs and other whitespace stay. For
            // example, "a b  c" becomes "abc".
            foreach (char CharTemp in Value)
                if (CharTemp != ' ')
                    ValueTemp = ValueTemp + CharTemp;

            return ValueTemp;
        }

        #region Organization Service

        public static Entity GetEntityById(this IOrganizationService Service, string EntityName, Guid EntityId)
        {
            // Each method in this region passes its arguments unchanged to an ObjectHelper method,
            // so filtering and query details live there.
            return ObjectHelper.GetEntityById(Service, EntityName, EntityId);
        }

        public static Entity GetEntityById(this IOrganizationService Service, string EntityName, Guid EntityId, params string[] Columns)
        {
            return ObjectHelper.GetEntityById(Service, EntityName, EntityId, Columns);
        }

        public static Entity GetEntityById(this IOrganizationService Service, string EntityName, Guid EntityId, ColumnSet Columns)
        {
            return ObjectHelper.GetEntityById(Service, EntityName, EntityId, Columns);
        }

        /// <summary>
        /// The record as it stands before its pending changes are published.
        /// </summary>
        public static Entity GetUnPublishedEntityById(this IOrganizationService Service, string EntityName, Guid EntityId, ColumnSet Columns)
        {
            return ObjectHelper.GetUnPublishedEntityById(Service, EntityName, EntityId, Columns);
        }

        public static Entity FindEntity(this IOrganizationService Service, string EntityTypeName, FilterExpression Filter, bool ActiveOnly)
        {
            return ObjectHelper.FindEntity(Service, EntityTypeName, Filter, ActiveOnly);
        }

        public static Entity FindEntity(this IOrganizationService Service, string EntityTypeName, bool ActiveOnly, params ConditionExpression[] Conditions)
        {
            return ObjectHelper.FindEntity(Service, EntityTypeName, ActiveOnly, Conditions);
        }

        public static EntityCollection FindEntities(this IOrganizationService Service, string EntityTypeName, bool ActiveOnly, params ConditionExpression[] Conditions)
        {
            return ObjectHelper.FindEntities(Service, EntityTypeName, ActiveOnly, Conditions);
        }

        public static EntityCollection FindEntities(this IOrganizationService Service, string EntityTypeName, ColumnSet Columns, bool ActiveOnly, params ConditionExpression[] Conditions)
        {
            return ObjectHelper.FindEntities(Service, EntityTypeName, Columns, ActiveOnly, Conditions);
        }

        public static EntityCollection GetAllEntities(this IOrganizationService Service, string EntityName, ColumnSet Columns, bool ActiveOnly)
        {
            return ObjectHelper.GetAllEntities(Service, EntityName, Columns, ActiveOnly);
        }

        public static EntityCollection GetWebResources(this IOrganizationService Service, eResourceType ResourceType, bool NonHiddenOnly, ColumnSet Columns, Guid SolutionId = default(Guid))
        {
            // The default SolutionId is Guid.Empty and is forwarded as is. How an empty id is
            // handled depends on ObjectHelper.
            return ObjectHelper.GetWebResources(Service, ResourceType, NonHiddenOnly, Columns, SolutionId);
        }

        public static EntityCollection GetSolutionItems(this IOrganizationService Service, string EntityName, ColumnSet Columns, Guid SolutionId = default(Guid))
        {
            return ObjectHelper.GetSolutionItems(Service, EntityName, Columns, SolutionId);
        }

        public static void AddToSolution(this IOrganizationService Service, string SolutionUniqueName, eSolutionComponentType ComponentType, Guid Id)
        {
            ObjectHelper.AddToSolution(Service, SolutionUniqueName, ComponentType, Id);
        }

        public static EntityMetadata GetEntityMetadata(this IOrganizationService Service, string EntityName, bool RefreshFromDatabase = false, EntityFilters Filters = EntityFilters.All)
        {
            return ObjectHelper.GetEntityMetadata(Service, EntityName, RefreshFromDatabase, Filters);
        }

        public static string GetEntityName(this eResourceType Type)
        {
            return ObjectHelper.GetEntityName(Type);
        }

        public static eSolutionComponentType GetSolutionComponentType(this eResourceType Type)
        {
            return ObjectHelper.GetSolutionComponentType(Type);
        }

        public static string GetResourceContent(this Entity Entity, eResourceType FileType)
        {
            return ObjectHelper.GetResourceContent(Entity, FileType);
        }

        public static void SetState(this IOrganizationService Service, BaseProxyClass Proxy, int State, int Status)
        {
            // Passes the proxy's underlying Entity, so Proxy must not be null. State and Status go
            // through as the state and status pair.
            ObjectHelper.UpdateStatus(Service, Proxy.Entity, State, Status);
        }

        #endregion

        #region Proxies

        /// <summary>
        /// Null stays null, so a search that finds nothing gives no proxy.
        /// </summary>
        public static T ToProxy<T>(this Entity Entity) where T : BaseProxyClass
        {
            if (Entity == null)
            {
                return null;
            }
            // Activator looks for a public constructor of T taking an Entity. If T lacks one, a
            // MissingMethodException is thrown.
            return (T)Activator.CreateInstance(typeof(T), Entity);
        }

        public static List<T> ToProxies<T>(this IEnumerable<Entity> Entities) where T : BaseProxyClass
        {
            // Produces one proxy per entity in the same order, and a null entity becomes a null
            // proxy.
            return Entities.Select(EntityTemp => EntityTemp.ToProxy<T>()).ToList();
        }

        public static T RetrieveProxy<T>(this IOrganizationService Service, Guid Id, params string[] Columns) where T : BaseProxyClass
        {
            // Calling with no column names fetches all columns, because an empty ColumnSet would
            // return no attribute values. So RetrieveProxy<T>(svc, id) loads everything, while
            // RetrieveProxy<T>(svc, id, "name") loads only name.
            ColumnSet ColumnsTemp = Columns.Length == 0 ? new ColumnSet(true) : new ColumnSet(Columns);
            // The entity name comes from the proxy type, so T decides which table is read.
            return Service.Retrieve(BaseProxyClass.GetLogicalName<T>(), Id, ColumnsTemp).ToProxy<T>();
        }

        /// <summary>
        /// Every record of the proxy's entity, with all columns.
        /// </summary>
        public static List<T> RetrieveProxies<T>(this IOrganizationService Service) where T : BaseProxyClass
        {
            // The query is unfiltered and targets the proxy's logical name, then reuses the query
            // overload for retrieval and conversion.
            return RetrieveProxies<T>(Service, new QueryExpression(BaseProxyClass.GetLogicalName<T>()) { ColumnSet = new ColumnSet(true) });
        }

        /// <summary>
        /// Every page of the query's results.
        /// </summary>
        public static List<T> RetrieveProxies<T>(this IOrganizationService Service, QueryExpression Query) where T : BaseProxyClass
        {
            // Runs the query through ObjectHelper and converts every returned entity with
            // ToProxies, keeping result order.
            return ObjectHelper.FindEntities(Service, Query).Entities.ToProxies<T>();
        }

        #endregion
    }
}
