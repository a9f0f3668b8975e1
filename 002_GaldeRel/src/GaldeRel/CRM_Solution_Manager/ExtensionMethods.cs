using EnvDTE;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.Xrm.Sdk.Metadata;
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
            return Find(panes, PaneName) != null;
        }

        public static OutputWindowPane Find(this OutputWindowPanes panes, string PaneName)
        {
            return panes.Cast<OutputWindowPane>().Where(Pane => Pane.Name == PaneName).FirstOrDefault();
        }

        /// <summary>
        /// Searches the type itself, then each base type in turn, and returns the first constructor
        /// whose parameters match exactly; null when no type in the chain has one.
        /// </summary>
        public static ConstructorInfo GetConstructorRecursive(this Type type, params Type[] types)
        {
            var result = type.GetConstructor(types);

            // The loop body is empty because the for-header does the work: each step looks up the
            // current base type and then moves one level up.
            for (var baseType = type.BaseType; result == null && baseType != null; result = baseType.GetConstructor(types), baseType = baseType.BaseType)
            {
            }

            return result;
        }

        public static bool Contains(this AttributeMetadata[] AttributeCollection, string AttributeName)
        {
            return Find( AttributeCollection, AttributeName) != null;
        }

        /// <summary>
        /// Throws InvalidCastException when the attribute exists but is not of type T.
        /// </summary>
        public static T Item<T>(this AttributeMetadata[] AttributeCollection, string AttributeName)  where T : AttributeMetadata
        {
            var AttributeTemp = Find(AttributeCollection, AttributeName);

            if (AttributeTemp != null)
                return (T) AttributeTemp;
            else
                return null;
        }

        /// <summary>
        /// Returns the first attribute whose LogicalName matches exactly and case-sensitively, or
        /// null; the array must not be null.
        /// </summary>
        public static AttributeMetadata Find(this AttributeMetadata[] AttributeCollection, string AttributeName)
        {
            foreach (AttributeMetadata AttributeTemp in AttributeCollection)
                if (AttributeTemp.LogicalName == AttributeName)
                    return AttributeTemp;

            return null;
        }

        /// <summary>
        /// Runs the action on the thread that owns the target, marshalling synchronously through
        /// Invoke when called from another thread.
        /// </summary>
        public static void InvokeEx<T>(this T @this, Action<T> action) where T : ISynchronizeInvoke
        {
            if (@this.InvokeRequired)
            {
                @this.Invoke(action, new object[] { @this });
            }
            else
            {
                action(@this);
            }
        }

        public static List<Project> ToList(this Projects ProjectsCollection)
        {
            return ( from ProjectTemp in ProjectsCollection.Cast<Project>() select ProjectTemp ).ToList();
        }

        /// <summary>
        /// A null value becomes an empty pair of quotes.
        /// </summary>
        public static string SurroundWithQuotes(this string value)
        {
            return '"' + value + '"';
        }

        /// <summary>
        /// Matches the column name exactly and case-sensitively, unlike DataRow's own string
        /// indexer; an unknown name gives null instead of an exception.
        /// </summary>
        public static object Field(this DataRow Row, string Field)
        {
            // ItemArray builds a new array on every access, so each pass through this loop copies
            // the whole row again.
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

            return null;
            }

        /// <summary>
        /// Each byte becomes two uppercase hex digits, so an 8-byte token yields a 16-character
        /// string such as "B77A5C561934E089".
        /// </summary>
        public static string GetPublicKeyTokenAsString(this AssemblyName AssemblyName)
        {
            byte[] bytes = AssemblyName.GetPublicKeyToken();
            // Returns null instead of an empty string when the assembly is unsigned or has no
            // token.
            if ((bytes == null) || (bytes.Length == 0)) { return null; }
            return string.Join(string.Empty, bytes.Select(b => b.ToString("X2")));
        }

        public static bool Contains(this CodeElements Elements, string ElementName)
        {
            foreach (CodeElement ElementTemp in Elements)
                if (ElementTemp.FullName == ElementName)
                    return true;

            return false;
        }

        public static bool Contains(this Properties Properties, string PropertyName)
        {
            if (Properties == null)
                return false;

            foreach (Property PropertyTemp in Properties)
                if (PropertyTemp.Name == PropertyName)
                    return true;

            return false;
        }

        public static bool Contains(this Commands Commands, string CommandName)
        {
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

        /// <summary>
        /// Does nothing when no command has this name, so calling it twice is harmless.
        /// </summary>
        public static void Remove(this Commands Commands, string CommandName)
        {
            if (Contains(Commands, CommandName))
                Commands.Item(CommandName, -1).Delete();
        }

        public static CommandBarControl Find(this CommandBarControls Controls, string ControlCaption)
        {
            foreach (CommandBarControl ControlTemp in Controls)
                if (ControlTemp.Caption == ControlCaption)
                    return ControlTemp;

            return null;
        }

        /// <summary>
        /// Needed because CommandBarControls is a non-generic COM collection that LINQ's
        /// FirstOrDefault cannot use directly.
        /// </summary>
        public static CommandBarControl FirstOrDefault(this CommandBarControls Controls)
        {
            foreach (CommandBarControl ControlTemp in Controls)
                return ControlTemp;

            return null;
        }

        /// <summary>
        /// Removes only the plain space character; tabs and other whitespace stay. Throws on a null
        /// string.
        /// </summary>
        public static string RemoveSpaces(this string Value)
        {
            string ValueTemp = string.Empty;

            foreach (char CharTemp in Value)
                if (CharTemp != ' ')
                    ValueTemp = ValueTemp + CharTemp;

            return ValueTemp;
        }
    }
}
