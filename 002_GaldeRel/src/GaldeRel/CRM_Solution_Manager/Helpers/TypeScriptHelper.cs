/*
 * Produces TypeScript support content for CRM forms. One method parses a form record's XML into
 * two object literals whose entries map each attribute name, and each distinct control id, to
 * itself; the literals are named after the form's GUID. The other path picks an Xrm.d.ts template
 * that matches the organization version, renames its namespace to Xrm, writes it into the
 * project's script folder and adds it to the Visual Studio project. The ProjectBase overload first
 * finds the Visual Studio project and builds the folder path before it calls the Project overload.
 */
using EnvDTE;
using Microsoft.Xrm.Sdk;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.Crm.Common2011.Metadata;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CRM_Solution_Manager_Common;
using GaldeRel.Crm.Common2011;
using System.IO;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
    class TypeScriptHelper
    {
        public static string GetTypeScriptIntellisenseCode(IOrganizationService Service, Version OrganizationVersion, Entity FormEntity, EntityMetadata MetaTemp)
        {
            // The attribute names and controls read in the two loops below come from the form XML
            // parsed here.
            CRMForm CrmForm = CRMForm.GetFormXML(FormEntity);

            StringBuilder SB = new StringBuilder();

            SB.AppendLine("var EntityLogicalName = \"" + MetaTemp.LogicalName + "\";");            

            // Dashes in the GUID become underscores so that the GUID can be part of a JavaScript
            // identifier, such as Form_<guid with underscores>_Properties.
            SB.AppendLine("var Form_" + FormEntity.Id.ToString().Replace("-", "_") + "_Properties = {");

            for (int I = 0; I < CrmForm.Attributes.Count; I++)
            {
                string AttributeTemp = CrmForm.Attributes[I];
                SB.AppendLine(AttributeTemp + ": \"" + AttributeTemp + "\"");

                // The comma is appended after the line break, so it starts the next entry's line,
                // as in "a: \"a\"" followed by ",b: \"b\"". The last entry gets no comma, and a
                // form with no attributes yields an empty literal.
                if (I < CrmForm.Attributes.Count - 1)
                {
                    SB.Append(",");
                }
            }

            SB.AppendLine("};");
            SB.AppendLine("");
            SB.AppendLine("var Form_" + FormEntity.Id.ToString().Replace("-", "_") + "_Controls = {");

            // The prevent duplicate controls error in TypeScript
            List<string> UniqueControlIds = CrmForm.Controls.OrderBy(ControlTemp => ControlTemp.Id).Select(ControlTemp => ControlTemp.Id).Distinct().ToList();                        

            // The ids are sorted before Distinct, so the entries come out in id order, and each id
            // appears once however many controls share it.
            for (int I = 0; I < UniqueControlIds.Count; I++)
            {
                string IdTemp = UniqueControlIds[I];
                SB.AppendLine(IdTemp + ": \"" + IdTemp + "\"");

                if (I < UniqueControlIds.Count - 1)
                {
                    SB.Append(",");
                }
            }

            SB.AppendLine("};");
            SB.AppendLine("");

            return SB.ToString();
        }

        public static void WriteTypeScriptXRMFile(ProjectBase Project, Version OrganizationVersion)
        {
            Project ProjectTemp = VisualStudioHelper.FindVisualStudioProject(Project);

            if (ProjectTemp != null)
            {
                // The three path parts are joined by plain concatenation, so any separators come
                // from the stored values. When no Visual Studio project is found, nothing is
                // written.
                WriteTypeScriptXRMFile(ProjectTemp, OrganizationVersion, Project.DirectoryPath + Project.Organization.OrganizationPreferences.TypeScriptsPath + Project.Organization.OrganizationPreferences.JavaScriptIntellisenseSubDirectoryPath);
            }
        }

        public static void WriteTypeScriptXRMFile(Project Project, Version OrganizationVersion, string DestinationFolder)
        {            
            // Figure out the correct Xrm file to use
            string DestinationPath = FileHelper.GetValidPath(DestinationFolder + @"\Xrm.d.ts");
            string SourceFile = string.Empty;
            // Versions 7.0 and up use the 2015 template, 6.x uses the 2013 one, and anything older
            // uses the 2011 one. For example, 8.2 maps to Xrm.2015.d.ts.
            if (OrganizationVersion >= new Version(7, 0, 0)) SourceFile = FileHelper.AssemblyDirectory + "\\File Templates\\Xrm.2015.d.ts";
            else if (OrganizationVersion >= new Version(6, 0, 0)) SourceFile = FileHelper.AssemblyDirectory + "\\File Templates\\Xrm.2013.d.ts";
            else SourceFile = FileHelper.AssemblyDirectory + "\\File Templates\\Xrm.2011.d.ts";

            // Copy the updated Xrm.d.ts file into the project
            string XrmFileText = File.ReadAllText(SourceFile);
            // "Xrm20151" is replaced before "Xrm2015". In the other order, "Xrm20151" would become
            // "Xrm1" instead of "Xrm".
            XrmFileText = XrmFileText.Replace("Xrm2011", "Xrm").Replace("Xrm2013", "Xrm").Replace("Xrm20151", "Xrm").Replace("Xrm2015", "Xrm");

            CRM_Solution_ManagerPackage.WriteFileToDisk(eResourceType.TypeScriptFile, DestinationPath, XrmFileText);

            // The file is written to disk first, then added to the project so that it shows up in
            // the project's items.
            Project.ProjectItems.AddFromFile(DestinationPath);            
        }        
    }
}
