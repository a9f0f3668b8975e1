/*
 * Generates a JavaScript file that gives the editor IntelliSense for one CRM form, and copies the
 * Xrm.js template that this file references into a Visual Studio project.
 * GetJavascriptIntellisenseCode parses the form XML into attributes, controls, navigation items
 * and tabs. It joins them with the entity's attribute metadata and emits name maps plus a single
 * pageData object literal that mimics a live form. GetJavascriptType, GetJavascriptControlText and
 * GetValidXML supply type names, control fragments and encoded option labels for that literal. The
 * WriteJavaScriptXRMFile overloads pick a template by organization version, write it to disk and
 * then register it with the project.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Metadata;

using Microsoft.Xrm.Sdk;
using System.IO;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using CRM_Solution_Manager_Common;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
	/// <summary>
	/// Stateless helper; every member is static, so no state is shared between calls.
	/// </summary>
	internal class JavaScriptHelper
	{
		/// <summary>
		/// Builds the whole script in one StringBuilder pass, in this order: reference line, entity
		/// name, property map, control map, then pageData (attributes, controls, navigation, tabs),
		/// ending with the Xrm construction. Service and OrganizationVersion are not read here.
		/// </summary>
		public static string GetJavascriptIntellisenseCode(IOrganizationService Service, System.Version OrganizationVersion, Entity FormEntity, EntityMetadata MetaTemp)
		{
			// Every list used below (Attributes, Controls, NavigationItems, Tabs) comes from this
			// single parse of the form entity.
			CRM_Solution_Manager_Common.CRMForm ParsedForm = CRMForm.GetFormXML(FormEntity);

			StringBuilder ReturnVal = new StringBuilder();
			// The triple-slash reference lets the editor load Xrm.js, which WriteJavaScriptXRMFile
			// places in the intellisense folder, so symbols from that file resolve in this script.
			ReturnVal.AppendLine("/// <reference path=\"Xrm.js\" />");
			ReturnVal.AppendLine("");

			ReturnVal.AppendLine("var EntityLogicalName = \"" + MetaTemp.LogicalName + "\";");

			// Dashes are not valid in a JavaScript identifier, so the form GUID has them replaced,
			// e.g. id 1a2b-3c turns this into "var Form_1a2b_3c_Properties = {".
			ReturnVal.AppendLine(string.Format("var Form_{0}_Properties = {{", FormEntity.Id.ToString().Replace("-", "_")));
			for (int i = 0; i < ParsedForm.Attributes.Count; i++)
			{
				string AttributeName = ParsedForm.Attributes[i];

				// Each entry maps a name to itself so scripts can write Form_x_Properties.name
				// instead of a string literal. The separating comma is appended after the newline,
				// so it begins the next entry's line, which JavaScript still accepts.
				ReturnVal.AppendLine(AttributeName + ": \"" + AttributeName + "\"");
				if (i < ParsedForm.Attributes.Count - 1)
				{
					ReturnVal.Append(",");
				}
			}
			ReturnVal.AppendLine("};");
			ReturnVal.AppendLine("");
			// Same pattern as the property map, keyed by control Id instead of attribute name.
			ReturnVal.AppendLine(string.Format("var Form_{0}_Controls = {{", FormEntity.Id.ToString().Replace("-", "_")));
			for (int i = 0; i < ParsedForm.Controls.Count; i++)
			{
				string ControlName = ParsedForm.Controls[i].Id;

				ReturnVal.AppendLine(ControlName + ": \"" + ControlName + "\"");
				if (i < ParsedForm.Controls.Count - 1)
				{
					ReturnVal.Append(",");
				}
			}
			ReturnVal.AppendLine("};");
			ReturnVal.AppendLine("");

			// Static page context with fixed placeholder values; only the entity name and object
			// type code vary per form.
			ReturnVal.AppendLine("var pageData = {");
			ReturnVal.AppendLine("\"Event\": \"none\",");
			ReturnVal.AppendLine("\"SaveMode\": 1,");
			ReturnVal.AppendLine("\"EventSource\": null,");
			ReturnVal.AppendLine("\"AuthenticationHeader\": \"\",");
			ReturnVal.AppendLine("\"CurrentTheme\": \"Default\",");
			ReturnVal.AppendLine("\"OrgLcid\":  1033,");
			ReturnVal.AppendLine("\"OrgUniqueName\": \"\",");
			// ObjectTypeCode.Value is read without a null check, so this line needs metadata that
			// carries an object type code.
			ReturnVal.AppendLine("\"QueryStringParameters\": { " +
				"\"_gridType\": \"" + MetaTemp.ObjectTypeCode.Value.ToString() + "\", " +
				"\"etc\": \"" + MetaTemp.ObjectTypeCode.Value.ToString() + "\", " +
				"\"id\": \"" + "\", " +
				"\"pagemode\": \"" + "iframe" + "\", " +
				"\"preloadcache\": \"" + "1344548892170" + "\", " +
				"\"rskey\": \"" + "141637534" + "\" " +
			" },");
			ReturnVal.AppendLine("\"ServerUrl\": \"\",");
			ReturnVal.AppendLine("\"UserId\": \"\",");
			ReturnVal.AppendLine("\"UserLcid\":  1033,");
			ReturnVal.AppendLine("\"UserRoles\":  [\"\"],");
			ReturnVal.AppendLine("\"isOutlookClient\":  false,");
			ReturnVal.AppendLine("\"isOutlookOnline\":  true,");
			ReturnVal.AppendLine("\"DataXml\": \"\",");
			ReturnVal.AppendLine("\"EntityName\": \"" + MetaTemp.LogicalName + "\",");
			ReturnVal.AppendLine("\"Id\": \"\",");
			ReturnVal.AppendLine("\"IsDirty\":  false,");
			ReturnVal.AppendLine("\"CurrentControl\": \"\",");
			ReturnVal.AppendLine("\"CurrentForm\":  null,");
			ReturnVal.AppendLine("\"Forms\":  [],");
			ReturnVal.AppendLine("\"FormType\":  2,");
			ReturnVal.AppendLine("\"ViewPortHeight\":  558,");
			ReturnVal.AppendLine("\"ViewPortWidth\":  1231,");

			string Log_AttributeNames = "Available attributes: ";

			List<string> ParsedAttributes = ParsedForm.Attributes;
			ReturnVal.AppendLine("\"Attributes\":  [");
			// j counts only form attributes that also exist in the entity metadata, and it decides
			// separators. With 5 form attributes where 1 has no metadata, four objects are emitted
			// and AttributesLength becomes 4.
			int j = 0;
			for (int i = 0; i < ParsedAttributes.Count; i++)
			{
				string AttributeName = ParsedAttributes[i];

				// Linear search per attribute; attributes on the form but absent from the metadata
				// are skipped entirely rather than emitted with defaults.
				AttributeMetadata CRMAttributeTemp = MetaTemp.Attributes.Where(CRMAttribute => CRMAttribute.LogicalName == AttributeName).FirstOrDefault();
				if (CRMAttributeTemp != null)
				{
					// The first match gets no leading separator because j is 1 only on that pass.
					j++;
					if (j > 1)
					{
						ReturnVal.AppendLine(", ");
						Log_AttributeNames += ", ";
					}
					Log_AttributeNames += AttributeName;

					ReturnVal.Append("{ \"Name\": \"" + CRMAttributeTemp.LogicalName + "\", ");

					// The default Value depends on kind: lookups get a one-element placeholder
					// array, text kinds get an empty string, and everything else gets null.
					if (CRMAttributeTemp is LookupAttributeMetadata)
					{
						ReturnVal.Append("\"Value\": [{ \"entityType\": \"Unknown\", \"id\": \"{27ACAE0A-5D79-E111-BBD3-2657AEB3167B}\", \"name\": \"Temp\"}], ");
					}
					else if (CRMAttributeTemp is MemoAttributeMetadata || CRMAttributeTemp is StringAttributeMetadata)
					{
						ReturnVal.Append("\"Value\": \"\", ");
					}
					else
					{
						ReturnVal.Append("\"Value\": null, ");
					}
					// Type comes from GetJavascriptType, so an attribute kind it does not list
					// gets an empty type string here.
					ReturnVal.Append("\"Type\" : \"" + JavaScriptHelper.GetJavascriptType(CRMAttributeTemp) + "\", ");

					if (CRMAttributeTemp is MemoAttributeMetadata || CRMAttributeTemp is StringAttributeMetadata)
					{
						ReturnVal.Append("\"Format\": \"text\", ");
					}
					else if (CRMAttributeTemp is DateTimeAttributeMetadata)
					{
						ReturnVal.Append("\"Format\": \"date\", ");
					}
					else if (CRMAttributeTemp is IntegerAttributeMetadata)
                    {
						ReturnVal.Append("\"Format\": \"none\", ");
					}
					else
					{
						ReturnVal.Append("\"Format\" : null, ");
					}

					ReturnVal.Append("\"IsDirty\" : false, ");
					ReturnVal.Append("\"RequiredLevel\" : \"none\", ");
					ReturnVal.Append("\"SubmitMode\" : \"dirty\", ");
					// Lowercasing the boolean text turns True and False into the JavaScript
					// literals true and false.
					ReturnVal.Append("\"UserPrivilege\": { \"canRead\" : " + CRMAttributeTemp.IsValidForRead.ToString().ToLower() + ", \"canUpdate\" : " + CRMAttributeTemp.IsValidForUpdate.ToString().ToLower() + ", \"canCreate\" : " + CRMAttributeTemp.IsValidForCreate.ToString().ToLower() + "}, ");

					if (CRMAttributeTemp is BooleanAttributeMetadata)
					{
						ReturnVal.Append("\"InitialValue\" : null, ");
					}
					else if (CRMAttributeTemp is DecimalAttributeMetadata)
					{
						DecimalAttributeMetadata CRMAttributeMeta = CRMAttributeTemp as DecimalAttributeMetadata;
						// GetValueOrDefault writes 0 for any unset Max, Min or Precision, so a
						// decimal with no bounds shows Max 0 and Min 0.
						ReturnVal.Append("\"Max\" : " + CRMAttributeMeta.MaxValue.GetValueOrDefault() + ", \"Min\" : " + CRMAttributeMeta.MinValue.GetValueOrDefault() + ", \"Precision\" : " + CRMAttributeMeta.Precision.GetValueOrDefault() + ", ");
                    }
					else if (CRMAttributeTemp is DoubleAttributeMetadata)
					{
						DoubleAttributeMetadata CRMAttributeMeta = CRMAttributeTemp as DoubleAttributeMetadata;
						ReturnVal.Append("\"Max\" : " + CRMAttributeMeta.MaxValue.GetValueOrDefault() + ", \"Min\" : " + CRMAttributeMeta.MinValue.GetValueOrDefault() + ", \"Precision\" : " + CRMAttributeMeta.Precision.GetValueOrDefault() + ", ");
					}
					else if (CRMAttributeTemp is IntegerAttributeMetadata)
					{
						IntegerAttributeMetadata CRMAttributeMeta = CRMAttributeTemp as IntegerAttributeMetadata;
						// Integer attributes carry no precision in metadata, so 0 is written as a
						// fixed value.
						ReturnVal.Append("\"Max\" : " + CRMAttributeMeta.MaxValue.GetValueOrDefault() + ", \"Min\" : " + CRMAttributeMeta.MinValue.GetValueOrDefault() + ", \"Precision\" : 0, ");
					}
					else if (CRMAttributeTemp is MemoAttributeMetadata)
					{
						MemoAttributeMetadata CRMAttributeMeta = CRMAttributeTemp as MemoAttributeMetadata;
						ReturnVal.Append("\"MaxLength\" : " + CRMAttributeMeta.MaxLength + ", ");
					}
					else if (CRMAttributeTemp is MoneyAttributeMetadata)
					{
						MoneyAttributeMetadata CRMAttributeMeta = CRMAttributeTemp as MoneyAttributeMetadata;
						ReturnVal.Append("\"Max\" : " + CRMAttributeMeta.MaxValue.GetValueOrDefault() + ", \"Min\" : " + CRMAttributeMeta.MinValue.GetValueOrDefault() + ", \"Precision\" : " + CRMAttributeMeta.Precision.GetValueOrDefault() + ", ");
					}
					else if (CRMAttributeTemp is PicklistAttributeMetadata)
					{
						PicklistAttributeMetadata CRMAttributeMeta = CRMAttributeTemp as PicklistAttributeMetadata;
						ReturnVal.Append("\"InitialValue\" : 930650000, ");
						// The picklist, state and status branches emit identical text; with no
						// options, SelectedOption and Text are null instead of objects.
						if (CRMAttributeMeta.OptionSet.Options.Count == 0)
						{
							ReturnVal.Append("\"Options\" : []");
							ReturnVal.Append(", \"SelectedOption\" : null, \"Text\": null, ");
                        }
						else
						{
							ReturnVal.Append("\"Options\" : [");
							// Labels pass through GetValidXML so that a double quote inside a
							// label becomes an entity and cannot end the JavaScript string. Each
							// label reads UserLocalizedLabel, which must be present on every
							// option.
							for (int Loop = 0; Loop < CRMAttributeMeta.OptionSet.Options.Count; Loop++)
							{
								if (Loop > 0)
								{
									ReturnVal.Append(", ");
								}
								ReturnVal.Append("{ \"text\" : \"" + JavaScriptHelper.GetValidXML(CRMAttributeMeta.OptionSet.Options[Loop].Label.UserLocalizedLabel.Label) + "\", \"value\": " + CRMAttributeMeta.OptionSet.Options[Loop].Value.GetValueOrDefault() + " }");
							}
							ReturnVal.Append("]");
							// The first option always acts as the selected value, and the same
							// label is repeated as Text on the next line.
							ReturnVal.Append(", \"SelectedOption\" : { \"option\" : \"" + JavaScriptHelper.GetValidXML(CRMAttributeMeta.OptionSet.Options[0].Label.UserLocalizedLabel.Label) + "\", \"value\": " + CRMAttributeMeta.OptionSet.Options[0].Value.GetValueOrDefault() + " }");
							ReturnVal.Append(", \"Text\": \"" + JavaScriptHelper.GetValidXML(CRMAttributeMeta.OptionSet.Options[0].Label.UserLocalizedLabel.Label) + "\", ");
                        }
					}
					else if (CRMAttributeTemp is StateAttributeMetadata)
					{
						StateAttributeMetadata CRMAttributeMeta = CRMAttributeTemp as StateAttributeMetadata;
						ReturnVal.Append("\"InitialValue\" : 930650000, ");
						if (CRMAttributeMeta.OptionSet.Options.Count == 0)
						{
							ReturnVal.Append("\"Options\" : []");
							ReturnVal.Append(", \"SelectedOption\" : null, \"Text\": null, ");
                        }
						else
						{
							ReturnVal.Append("\"Options\" : [");
							for (int Loop = 0; Loop < CRMAttributeMeta.OptionSet.Options.Count; Loop++)
							{
								if (Loop > 0)
								{
									ReturnVal.Append(", ");
								}
								ReturnVal.Append("{ \"text\" : \"" + JavaScriptHelper.GetValidXML(CRMAttributeMeta.OptionSet.Options[Loop].Label.UserLocalizedLabel.Label) + "\", \"value\": " + CRMAttributeMeta.OptionSet.Options[Loop].Value.GetValueOrDefault() + " }");
							}
							ReturnVal.Append("]");
							ReturnVal.Append(", \"SelectedOption\" : { \"option\" : \"" + JavaScriptHelper.GetValidXML(CRMAttributeMeta.OptionSet.Options[0].Label.UserLocalizedLabel.Label) + "\", \"value\": " + CRMAttributeMeta.OptionSet.Options[0].Value.GetValueOrDefault() + " }");
							ReturnVal.Append(", \"Text\": \"" + JavaScriptHelper.GetValidXML(CRMAttributeMeta.OptionSet.Options[0].Label.UserLocalizedLabel.Label) + "\", ");
                        }
					}
					else if (CRMAttributeTemp is StatusAttributeMetadata)
					{
						StatusAttributeMetadata CRMAttributeMeta = CRMAttributeTemp as StatusAttributeMetadata;
						ReturnVal.Append("\"InitialValue\" : 930650000, ");
						if (CRMAttributeMeta.OptionSet.Options.Count == 0)
						{
							ReturnVal.Append("\"Options\" : []");
							ReturnVal.Append(", \"SelectedOption\" : null, \"Text\": null, ");
                        }
						else
						{
							ReturnVal.Append("\"Options\" : [");
							for (int Loop = 0; Loop < CRMAttributeMeta.OptionSet.Options.Count; Loop++)
							{
								if (Loop > 0)
								{
									ReturnVal.Append(", ");
								}
								ReturnVal.Append("{ \"text\" : \"" + JavaScriptHelper.GetValidXML(CRMAttributeMeta.OptionSet.Options[Loop].Label.UserLocalizedLabel.Label) + "\", \"value\": " + CRMAttributeMeta.OptionSet.Options[Loop].Value.GetValueOrDefault() + " }");
							}
							ReturnVal.Append("]");
							ReturnVal.Append(", \"SelectedOption\" : { \"option\" : \"" + JavaScriptHelper.GetValidXML(CRMAttributeMeta.OptionSet.Options[0].Label.UserLocalizedLabel.Label) + "\", \"value\": " + CRMAttributeMeta.OptionSet.Options[0].Value.GetValueOrDefault() + " }");
							ReturnVal.Append(", \"Text\": \"" + JavaScriptHelper.GetValidXML(CRMAttributeMeta.OptionSet.Options[0].Label.UserLocalizedLabel.Label) + "\", ");
						}
					}
					else if (CRMAttributeTemp is StringAttributeMetadata)
					{
						StringAttributeMetadata CRMAttributeMeta = CRMAttributeTemp as StringAttributeMetadata;
						ReturnVal.Append("\"MaxLength\" : " + CRMAttributeMeta.MaxLength + ", ");
					}

					// An attribute may be bound to several controls (for example the same field
					// placed twice), so every control whose DataFieldName matches is listed in
					// short form, name only.
					List<CRM_Solution_Manager_Common.CRMControl> ControlsTemp = ParsedForm.Controls.Where(ControlTemp => ControlTemp.DataFieldName == AttributeName).ToList();
					if (ControlsTemp.Count == 0)
					{
						ReturnVal.Append("\"Controls\" : [] } , ");
					}
					else
					{
						ReturnVal.Append("\"Controls\": [");
						for (int ControlLoop = 0; ControlLoop < ControlsTemp.Count; ControlLoop++)
						{
							CRM_Solution_Manager_Common.CRMControl CurrentControl = ControlsTemp[ControlLoop];
							if (ControlLoop > 0)
							{
								ReturnVal.Append(", ");
							}
							ReturnVal.Append(GetJavascriptControlText(CurrentControl, true));
						}
						ReturnVal.Append("] }");
                    }
				}
			}

			ReturnVal.AppendLine("]");

			// Written after the array closes, so it reports the number of objects actually
			// emitted, not the form's attribute count.
			ReturnVal.AppendLine(", \"AttributesLength\": " + j + ", ");

			// k plays the same role for controls that j plays for attributes.
			int k = 0;

			string Log_ControlNames = "Available controls: ";

			var ParsedControls = ParsedForm.Controls;
			ReturnVal.AppendLine("\"Controls\": [");
			for (int i = 0; i < ParsedControls.Count; i++)
			{
				CRM_Solution_Manager_Common.CRMControl CurrentControl = ParsedControls[i];

				// Controls whose DataFieldName matches no attribute in the metadata, such as
				// unbound controls, are left out of this list and of ControlsLength.
				AttributeMetadata CRMAttributeTemp = MetaTemp.Attributes.Where(CRMAttribute => CRMAttribute.LogicalName == CurrentControl.DataFieldName).FirstOrDefault();
				if (CRMAttributeTemp != null)
				{
					k++;
					if (k > 1)
					{
						ReturnVal.AppendLine(", ");
						Log_ControlNames += ", ";
					}
					Log_ControlNames += CurrentControl.Id;

					// Top-level controls use the full form, with type, state, label and bound
					// attribute, unlike the short entries nested under attributes and sections.
					ReturnVal.Append(GetJavascriptControlText(CurrentControl, false));
				}
			}

			ReturnVal.AppendLine("], ");
			ReturnVal.AppendLine("\"ControlsLength\": " + k + ", ");

			ReturnVal.AppendLine("\"Navigation\": [");
			for (int Loop = 0; Loop < ParsedForm.NavigationItems.Count; Loop++)
			{
				if (Loop > 0)
				{
					ReturnVal.AppendLine(", ");
				}
				CRMNavigationItem CurrentNavigation = ParsedForm.NavigationItems[Loop];

				// The navigation Id is used as both Id and Key, and Label stays empty because no
				// label is read from the parsed item.
				ReturnVal.Append("{\"Id\": \"" + CurrentNavigation.Id + "\", ");
				ReturnVal.Append("\"Key\": \"" + CurrentNavigation.Id + "\", ");
				ReturnVal.Append("\"Label\": \"\", ");
				ReturnVal.Append("\"Visible\": true }");
			}
			ReturnVal.AppendLine("], ");

			ReturnVal.AppendLine("\"Tabs\": [");
			for (int TabLoop = 0; TabLoop < ParsedForm.Tabs.Count; TabLoop++)
			{
				if (TabLoop > 0)
				{
					ReturnVal.AppendLine(", ");
				}

				CRMTab CurrentTab = ParsedForm.Tabs[TabLoop];

				// Labels[0] is read directly, so every tab and section needs at least one label.
				ReturnVal.Append("{ \"Label\": \"" + CurrentTab.Labels[0].Description + "\", ");
				if (!string.IsNullOrEmpty(CurrentTab.Name))
				{
					ReturnVal.Append("\"Name\": \"" + CurrentTab.Name + "\", ");
				}
				else
				{
					// A missing name is written as the quoted text "null", a string and not the
					// JavaScript null literal.
					ReturnVal.Append("\"Name\": \"null\", ");
				}

				ReturnVal.Append("\"DisplayState\": \"expanded\", ");
				ReturnVal.Append("\"Visible\": true, ");
				ReturnVal.AppendLine("\"Sections\": [");

				for (int SectionLoop = 0; SectionLoop < CurrentTab.Sections.Count; SectionLoop++)
				{
					if (SectionLoop > 0)
					{
						ReturnVal.AppendLine(", ");
					}
					CRMSection CurrentSection = CurrentTab.Sections[SectionLoop];
					ReturnVal.Append("{ \"Label\": \"" + CurrentSection.Labels[0].Description + "\", ");
					if (!string.IsNullOrEmpty(CurrentSection.Name))
					{
						ReturnVal.Append("\"Name\": \"" + CurrentSection.Name + "\", ");
					}
					else
					{
						ReturnVal.Append("\"Name\": \"null\", ");
					}
					ReturnVal.Append("\"Visible\": true, ");
					ReturnVal.AppendLine("\"Controls\": [");

					for (int ControlLoop = 0; ControlLoop < CurrentSection.Controls.Count; ControlLoop++)
					{
						if (ControlLoop > 0)
						{
							ReturnVal.AppendLine(", ");
						}
						var UnifiedControl = CurrentSection.Controls[ControlLoop];

						// Section controls are emitted in short form with no metadata lookup, so
						// unbound controls appear here even though they are missing from the
						// top-level Controls list.
						ReturnVal.Append(GetJavascriptControlText(UnifiedControl, true));
                    }

					ReturnVal.Append("]}");
                }

				ReturnVal.Append("]}");
			}
			ReturnVal.AppendLine("]");
			ReturnVal.AppendLine("};");
			ReturnVal.AppendLine("");

			// The script ends by building the global Xrm object from pageData, so pageData must be
			// fully closed before this statement.
			ReturnVal.AppendLine("var Xrm = new _xrm(pageData);");

			return ReturnVal.ToString();
		}

		/// <summary>
		/// Resolves the Visual Studio project for the solution project. When none is found, nothing
		/// is written.
		/// </summary>
		public static void WriteJavaScriptXRMFile(ProjectBase Project, Version OrganizationVersion)
		{
			EnvDTE.Project VisualStudioProject = VisualStudioHelper.FindVisualStudioProject(Project);
			if (VisualStudioProject != null)
			{
				// The destination folder is plain concatenation of the project directory, the
				// JavaScript path and the intellisense subfolder, so any separators must already
				// be part of those preference values.
				WriteJavaScriptXRMFile(VisualStudioProject, OrganizationVersion, Project.DirectoryPath + Project.Organization.OrganizationPreferences.JavascriptsPath + Project.Organization.OrganizationPreferences.JavaScriptIntellisenseSubDirectoryPath);
			}
		}

		/// <summary>
		/// Copies the version-matched Xrm.js template into DestinationFolder and adds it to the
		/// Visual Studio project.
		/// </summary>
		public static void WriteJavaScriptXRMFile(EnvDTE.Project Project, Version OrganizationVersion, string DestinationFolder)
		{
			// The file name is fixed as Xrm.js so that it matches the reference line emitted by
			// GetJavascriptIntellisenseCode.
			string DestinationItem = FileHelper.GetValidPath(DestinationFolder + "\\Xrm.js");
			string XmlTemplateFile = string.Empty;

			// Checks run from newest to oldest: version 8.2 picks the 2015 template, 6.1 the 2013
			// one, and 5.0 the 2011 one.
			if (OrganizationVersion >= new System.Version(7, 0, 0))
			{
				XmlTemplateFile = FileHelper.AssemblyDirectory + "\\File Templates\\Xrm.2015.js";
			}
			else if (OrganizationVersion >= new Version(6, 0, 0))
			{
				XmlTemplateFile = FileHelper.AssemblyDirectory + "\\File Templates\\Xrm.2013.js";
			}
			else
			{
				XmlTemplateFile = FileHelper.AssemblyDirectory + "\\File Templates\\Xrm.2011.js";
			}

			// The file must exist on disk before AddFromFile runs, which is why writing comes
			// first.
			CRM_Solution_ManagerPackage.WriteFileToDisk(eResourceType.Javascript, DestinationItem, File.ReadAllText(XmlTemplateFile));
			Project.ProjectItems.AddFromFile(DestinationItem);
		}

		/// <summary>
		/// HTML-encodes the text so characters such as &amp;, &lt;, &gt; and double quotes become
		/// entities, which keeps option labels from breaking the quoted JavaScript strings they are
		/// placed in.
		/// </summary>
		private static string GetValidXML(string item)
		{
			return System.Web.HttpUtility.HtmlEncode(item);
		}

		/// <summary>
		/// Returns one control object. The short version holds only Name, while the full version
		/// adds fixed Type, Disabled and Visible values plus Label and Attribute when they exist.
		/// </summary>
		private static string GetJavascriptControlText(CRM_Solution_Manager_Common.CRMControl Control, bool ShortenedVersion)
		{
			StringBuilder ReturnVal = new StringBuilder();
			ReturnVal.Append("{ \"Name\": \"" + Control.Id + "\"");

			if (!ShortenedVersion)
			{
				ReturnVal.Append(", \"Type\": \"standard\", ");
				ReturnVal.Append("\"Disabled\": false, ");
				ReturnVal.Append("\"Visible\": true");
				// The label comes from the control's cell and is added only when a cell with at
				// least one label exists; its text is not encoded.
				if (Control.Cell != null && Control.Cell.Labels.Count > 0)
				{
					ReturnVal.Append(", \"Label\": \"" + Control.Cell.Labels[0].Description + "\"");
				}
				// Unbound controls have no DataFieldName, so their full object carries no
				// Attribute key.
				if (!string.IsNullOrEmpty(Control.DataFieldName))
				{
					ReturnVal.Append(", \"Attribute\": \"" + Control.DataFieldName + "\"");
				}
			}

			ReturnVal.Append(" }");

			return ReturnVal.ToString();
		}

		/// <summary>
		/// Maps a metadata subtype to the type name used in the generated script. All three option
		/// set kinds map to "optionset", and entity-name attributes map to "string".
		/// </summary>
		public static string GetJavascriptType(AttributeMetadata AttributeTemp)
		{
			if (AttributeTemp is BooleanAttributeMetadata)
			{
				return "boolean";
			}
			else if (AttributeTemp is DateTimeAttributeMetadata)
			{
				return "datetime";
			}
			else if (AttributeTemp is DecimalAttributeMetadata)
			{
				return "decimal";
			}
			else if (AttributeTemp is DoubleAttributeMetadata)
			{
				return "double";
			}
			else if (AttributeTemp is IntegerAttributeMetadata)
			{
				return "integer";
			}
			else if (AttributeTemp is LookupAttributeMetadata)
			{
				return "lookup";
			}
			else if (AttributeTemp is MemoAttributeMetadata)
			{
				return "memo";
			}
			else if (AttributeTemp is MoneyAttributeMetadata)
			{
				return "money";
			}
			else if (AttributeTemp is PicklistAttributeMetadata)
			{
				return "optionset";
			}
			else if (AttributeTemp is StateAttributeMetadata)
			{
				return "optionset";
			}
			else if (AttributeTemp is StatusAttributeMetadata)
			{
				return "optionset";
			}
			else if (AttributeTemp is StringAttributeMetadata)
			{
				return "string";
			}
			else if (AttributeTemp is EntityNameAttributeMetadata)
            {
				return "string";
			}
			else if (AttributeTemp == null)
			{
				throw new NotSupportedException(string.Format("Please update the 'GetJavascriptType' function to include the new AttributeMetadata type: {0}; Name: {1}", AttributeTemp.GetType().Name, AttributeTemp.LogicalName));
			}
			else
			{
				// A recognised but unlisted metadata type yields an empty string, which ends up as
				// "Type" : "".
				return string.Empty;
			}
		}
	}
}
