/*
 * Supplies Visual Studio IntelliSense completions for CRM form scripts when the caret sits after
 * the opening parenthesis of certain Xrm calls or after a comparison operator.
 * AugmentCompletionSession reads the token just typed and the one before it, picks a replacement
 * span through FindTokenSpanAtPosition, and asks GetCompletions for entries. Some methods get
 * fixed literal lists. Attribute names, control names and option values are instead read from
 * script files named by "///" reference comments in the buffer's first 15 lines, which
 * GetReferenceFileContents loads from a solution project, the web or disk. When a connection
 * exists, organization metadata held by CRM_Solution_ManagerPackage adds display names,
 * descriptions and option labels, and every stage catches its own exceptions so a failure only
 * yields fewer entries.
 */
using DevExpress.Xpo;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Operations;
using Microsoft.VisualStudio.TextManager.Interop;
using GaldeRel.Crm.Common2011.Metadata;
using GaldeRel.CRM_Solution_Manager.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace GaldeRel.CRM_Solution_Manager.Intellisense
{
    /// <summary>
    /// Keeps the provider, buffer and navigator service passed at construction and reuses them for
    /// every completion session it augments.
    /// </summary>
    class ScriptCompletionSource : ICompletionSource, IDisposable
    {

        ScriptCompletionSourceProvider m_sourceProvider;
        ITextBuffer m_textBuffer;
        /// <summary>
        /// Reassigned with a fresh list on each qualifying session rather than cleared, so entries
        /// from an earlier session are not carried into the next.
        /// </summary>
        List<Completion> m_compList;
        ITextStructureNavigatorSelectorService m_navigatorselector;
        /// <summary>
        /// Guards Dispose so its body runs only once.
        /// </summary>
        bool m_isDisposed;

        public ScriptCompletionSource(ScriptCompletionSourceProvider sourceProvider, ITextBuffer textBuffer,
            ITextStructureNavigatorSelectorService navselector)
        {
            m_sourceProvider = sourceProvider;
            m_textBuffer = textBuffer;
            m_navigatorselector = navselector;
        }

        /// <summary>
        /// Looks at two positions: caret minus one gives the token just typed, caret minus two the
        /// token before it. After typing getAttribute( the first extent is "(" and the second is
        /// "getAttribute", which satisfies the method-name branch of the test below. Any exception
        /// anywhere in the method is swallowed, leaving the completion sets as they were.
        /// </summary>
        void ICompletionSource.AugmentCompletionSession(ICompletionSession session, IList<CompletionSet> completionSets)
        {
            try
            {
                ITextStructureNavigator navigator = m_navigatorselector.GetTextStructureNavigator(session.TextView.TextBuffer);
                SnapshotPoint caretPos = session.TextView.Caret.Position.BufferPosition - 1;
                TextExtent extent = navigator.GetExtentOfWord(caretPos);
                string TokenSpanUnderCaret = extent.Span.GetText();

                SnapshotPoint previousCaretPos = session.TextView.Caret.Position.BufferPosition - 2;
                TextExtent previousExtent = navigator.GetExtentOfWord(previousCaretPos);
                string PreviousTokenSpanUnderCaret = previousExtent.Span.GetText();

                // Completions are offered only when a known method name is followed by a token
                // starting with "(", or when the token just typed is itself a comparison operator;
                // every other keystroke leaves the session untouched.
                if ((ScriptCompletionCommandHandler.ValidMethodNames.Contains(PreviousTokenSpanUnderCaret)
                        && !string.IsNullOrEmpty(TokenSpanUnderCaret) && TokenSpanUnderCaret.StartsWith("("))
                    || ScriptCompletionCommandHandler.JavaScriptComparisonOperators.Contains(TokenSpanUnderCaret))
                {
                    // The trigger point is not used for the span; it is rebuilt from the word
                    // extent at caret minus one, so it covers the same text as
                    // TokenSpanUnderCaret.
                    ITrackingSpan tokenSpan = FindTokenSpanAtPosition(session.GetTriggerPoint(m_textBuffer), session);

                    string text = tokenSpan.GetText(m_textBuffer.CurrentSnapshot);
                    // Committing a completion replaces the whole token span, so the token's first
                    // character is put back in front of the inserted value and any remaining
                    // characters after it. For the token "(" the prefix is "(" and the suffix
                    // empty, so choosing required inserts ("required".
                    string PrependText = text.Substring(0, 1);
                    string AppendText = text.Length > 1 ? text.Substring(1) : string.Empty;

                    // An operator token is kept whole and followed by a space, so the chosen value
                    // lands after the operator instead of splitting it.
                    if (!string.IsNullOrEmpty(text) && ScriptCompletionCommandHandler.JavaScriptComparisonOperators.Contains(text.Trim()))
                    {
                        PrependText = text + " ";
                        AppendText = string.Empty;
                    }

                    // The token before the caret token selects which list GetCompletions builds.
                    m_compList = GetCompletions(session.TextView, PreviousTokenSpanUnderCaret, PrependText, AppendText);

                    // Entries from the first existing set are appended after this source's own,
                    // and then all existing sets are removed, so the user sees a single "Tokens"
                    // tab.
                    if (completionSets.Count > 0)
                    {
                        foreach (Completion Completion in completionSets[0].Completions)
                        {
                            m_compList.Add(Completion);
                        }
                        completionSets.Clear();
                    }

                    // The tracking span given here is the text a committed completion replaces.
                    completionSets.Add(new ScriptCompletionSet(
                        "Tokens",     //the non-localized title of the tab
                        "Tokens",     //the display title of the tab
                        tokenSpan,
                        m_compList,
                        null));
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Chooses a list by method name: setRequiredLevel, setSubmitMode and save each get three
        /// fixed entries, getAttribute and getControl read names from the "Properties" or
        /// "Controls" object in a referenced file, and setValue or a comparison operator gets
        /// option-set values. An unmatched name, or an exception while building, returns the list
        /// built so far, which may be empty.
        /// </summary>
        private List<Completion> GetCompletions(ITextView TextView, string MethodName, string PrependText, string AppendText)
        {
            List<Completion> Completions = new List<Completion>();

            try
            {

                if (MethodName == "setRequiredLevel")
                {
                    Completions.Add(new Completion("none", PrependText + "\"none\"" + AppendText, "Make this field not required", new BitmapImage(new Uri(FileHelper.AssemblyDirectory + @"\Resources\CRM_16x16.png")), null));
                    Completions.Add(new Completion("required", PrependText + "\"required\"" + AppendText, "Make this field required", new BitmapImage(new Uri(FileHelper.AssemblyDirectory + @"\Resources\CRM_16x16.png")), null));
                    Completions.Add(new Completion("recommended", PrependText + "\"recommended\"" + AppendText, "Make this field business recommended", new BitmapImage(new Uri(FileHelper.AssemblyDirectory + @"\Resources\CRM_16x16.png")), null));
                }
                else if (MethodName == "setSubmitMode")
                {
                    Completions.Add(new Completion("always", PrependText + "\"always\"" + AppendText, "Always commit this field to CRM when saving", new BitmapImage(new Uri(FileHelper.AssemblyDirectory + @"\Resources\CRM_16x16.png")), null));
                    Completions.Add(new Completion("never", PrependText + "\"never\"" + AppendText, "Never commit this field to CRM when saving", new BitmapImage(new Uri(FileHelper.AssemblyDirectory + @"\Resources\CRM_16x16.png")), null));
                    Completions.Add(new Completion("dirty", PrependText + "\"dirty\"" + AppendText, "Only commit this field to CRM when the value has changed", new BitmapImage(new Uri(FileHelper.AssemblyDirectory + @"\Resources\CRM_16x16.png")), null));
                }
                else if (MethodName == "save")
                {
                    // Inserts only the surrounding text with no argument, leaving the call as a
                    // plain save.
                    Completions.Add(new Completion("Save", PrependText + AppendText, "Save the record", new BitmapImage(new Uri(FileHelper.AssemblyDirectory + @"\Resources\CRM_16x16.png")), null));
                    Completions.Add(new Completion("Save And New", PrependText + "\"saveandnew\"" + AppendText, "Save the current record and create a new record", new BitmapImage(new Uri(FileHelper.AssemblyDirectory + @"\Resources\CRM_16x16.png")), null));
                    Completions.Add(new Completion("Save And Close", PrependText + "\"saveandclose\"" + AppendText, "Save and close the current record", new BitmapImage(new Uri(FileHelper.AssemblyDirectory + @"\Resources\CRM_16x16.png")), null));
                }
                else if (MethodName == "getAttribute")
                {
                    return GetCollectionCompletions(TextView, "Properties", PrependText, AppendText);
                }
                else if (MethodName == "getControl")
                {
                    return GetCollectionCompletions(TextView, "Controls", PrependText, AppendText);
                }
                else if (MethodName == "setValue")
                {
                    return GetOptionSetCompletions(TextView, PrependText, AppendText);
                }
                else if (ScriptCompletionCommandHandler.JavaScriptComparisonOperators.Contains(MethodName))
                {
                    return GetOptionSetCompletions(TextView, PrependText, AppendText);
                }
            }
            catch (Exception ex)
            {
            }

            return Completions;
        }

        /// <summary>
        /// Works from the caret's line, which must contain Xrm.Page.getAttribute(; the attribute
        /// named there is looked up in the entity found through the buffer's reference comments,
        /// and each of its options becomes an entry.
        /// </summary>
        private static List<Completion> GetOptionSetCompletions(ITextView TextView, string PrependText, string AppendText)
        {
            List<Completion> Completions = new List<Completion>();

            // The line holding the caret is read and left-trimmed before searching for the
            // getAttribute call.
            ITextSnapshotLine LastLine = TextView.TextBuffer.CurrentSnapshot.GetLineFromPosition(TextView.Caret.Position.BufferPosition.Position);
            SnapshotSpan LastLineSpan = new SnapshotSpan(TextView.TextSnapshot, Span.FromBounds(LastLine.Start, LastLine.End));
            string LastLineText = LastLineSpan.GetText().TrimStart();

            if (LastLineText.Contains("Xrm.Page.getAttribute("))
            {
                // The offset of 23 skips the 22 characters of "Xrm.Page.getAttribute(" plus the
                // opening quote, and cutting one character before the first ")" drops the closing
                // quote. Xrm.Page.getAttribute("statuscode").setValue( yields statuscode; a line
                // with no ")" makes Substring throw, which GetCompletions catches.
                string AttributeName = LastLineText.Substring(LastLineText.IndexOf("Xrm.Page.getAttribute(") + 23);
                AttributeName = AttributeName.Substring(0, AttributeName.IndexOf(")") - 1);
                List<string> Lines = new List<string>();
                // At most the first 15 buffer lines are scanned, fewer if the buffer is shorter,
                // so reference comments further down are not seen.
                for (int i = Math.Min(TextView.TextBuffer.CurrentSnapshot.LineCount, 15), ii = 0; ii < i; ii++)
                {
                    LastLine = TextView.TextBuffer.CurrentSnapshot.Lines.ToList()[ii];
                    LastLineSpan = new SnapshotSpan(TextView.TextSnapshot, Span.FromBounds(LastLine.Start, LastLine.End));
                    LastLineText = LastLineSpan.GetText().TrimStart();

                    if (LastLineText.StartsWith("///"))
                    {
                        Lines.Add(LastLineText);
                    }
                }

                // The document's own path lets relative reference paths be resolved against it.
                string DocumentFilePath = ScriptTextViewCreationListener.GetDocumentFilePath(TextView);

                foreach (string Line in Lines)
                {
                    try
                    {
                        // After dropping the three slashes, the rest must parse as a single XML
                        // element with a path attribute; lines that do not parse are skipped by
                        // the catch around this block.
                        XElement Element = XElement.Parse(Line.Substring(3).Trim());
                        string ReferenceURI = Element.Attribute(("path")) != null ? Element.Attribute(("path")).Value : null;

                        if (!string.IsNullOrEmpty(ReferenceURI))
                        {
                            string FileExtension = System.IO.Path.GetFileName(ReferenceURI);
                            string ReferenceFileContents = GetReferenceFileContents(ReferenceURI, DocumentFilePath);

                            string EntityLogicalName = null;
                            // The offset of 25 skips the 24 characters of "var EntityLogicalName =
                            // " plus the opening quote, and the name runs up to the next double
                            // quote. If that quote is missing or comes first, the name becomes
                            // null and this reference adds nothing.
                            if (ReferenceFileContents.IndexOf("var EntityLogicalName = ") > -1)
                            {
                                EntityLogicalName = ReferenceFileContents.Substring(ReferenceFileContents.IndexOf("var EntityLogicalName = ") + 25);
                                if (EntityLogicalName.IndexOf('"') > 0)
                                {
                                    EntityLogicalName = EntityLogicalName.Substring(0, EntityLogicalName.IndexOf('"'));
                                }
                                else
                                {
                                    EntityLogicalName = null;
                                }
                            }

                            if (!string.IsNullOrEmpty(EntityLogicalName))
                            {
                                if (!string.IsNullOrEmpty(AttributeName))
                                {
                                    if (CRM_Solution_ManagerPackage.ConnectionInfo != null)
                                    {
                                        if (!string.IsNullOrEmpty(EntityLogicalName))
                                        {
                                            // Add Options Here
                                            try
                                            {
                                                // The first entity whose logical name matches is
                                                // used; any exception from here on drops only this
                                                // reference's options.
                                                EntityMetdataCollection Entities = CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.Entities;
                                                EntityMetadata Entity = Entities.Where(EntityTemp => EntityTemp.LogicalName == EntityLogicalName).FirstOrDefault();
                                                if (Entity != null)
                                                {
                                                    AttributeMetadata AttributeTemp = Entity.Attributes[AttributeName];
                                                    if (AttributeTemp != null)
                                                    {
                                                        // Only enum-type attributes produce entries; other
                                                        // attribute types add nothing.
                                                        if (AttributeTemp is EnumAttributeMetadata)
                                                        {
                                                            EnumAttributeMetadata EnumAttribute = AttributeTemp as EnumAttributeMetadata;
                                                            foreach (OptionMetadata Option in EnumAttribute.OptionSet.Options)
                                                            {
                                                                // Shown as label and value but inserted as the bare
                                                                // number. An option labelled Active with value 1 is
                                                                // shown as "Active = 1" and, after a "(" token,
                                                                // inserts (1.
                                                                string Id = Option.Label.UserLocalizedLabel.Label + " = " + Option.Value;

                                                                Completions.Add(new Completion(Id, PrependText + Option.Value.ToString() + AppendText, Option.Description, new BitmapImage(new Uri(FileHelper.AssemblyDirectory + @"\Resources\CRM_16x16.png")), null));
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }

            return Completions;
        }
        /// <summary>
        /// FieldText names an object literal in the referenced file; its text up to the first "}"
        /// is split on commas and the part of each entry before ":" becomes a field name. With
        /// "Properties = { name: x, accountnumber: y }" the entries are name and accountnumber.
        /// </summary>
        private static List<Completion> GetCollectionCompletions(ITextView TextView, string FieldText, string PrependText, string AppendText)
        {
            List<Completion> Completions = new List<Completion>();
            List<string> Lines = new List<string>();
            // Uses the same 15-line cap as the option-set scan, so reference comments must sit
            // near the top of the script.
            int LoopCount = Math.Min(TextView.TextBuffer.CurrentSnapshot.LineCount, 15);
            for (int i = 0, ii = i + LoopCount; i < ii; i++)
            {
                ITextSnapshotLine LastLine = TextView.TextBuffer.CurrentSnapshot.Lines.ToList()[i];
                SnapshotSpan LastLineSpan = new SnapshotSpan(TextView.TextSnapshot, Span.FromBounds(LastLine.Start, LastLine.End));
                string LastLineText = LastLineSpan.GetText().TrimStart();

                if (LastLineText.StartsWith("///"))
                {
                    Lines.Add(LastLineText);
                }
            }

            string DocumentFilePath = ScriptTextViewCreationListener.GetDocumentFilePath(TextView);

            foreach (string Line in Lines)
            {
                try
                {
                    XElement Element = XElement.Parse(Line.Substring(3).Trim());
                    string ReferenceURI = Element.Attribute(("path")) != null ? Element.Attribute(("path")).Value : null;

                    if (!string.IsNullOrEmpty(ReferenceURI))
                    {
                        string FileExtension = System.IO.Path.GetFileName(ReferenceURI);
                        string ReferenceFileContents = GetReferenceFileContents(ReferenceURI, DocumentFilePath);

                        string EntityLogicalName = null;
                        if (ReferenceFileContents.IndexOf("var EntityLogicalName = ") > -1)
                        {
                            EntityLogicalName = ReferenceFileContents.Substring(ReferenceFileContents.IndexOf("var EntityLogicalName = ") + 25);
                            if (EntityLogicalName.IndexOf('"') > 0)
                            {
                                EntityLogicalName = EntityLogicalName.Substring(0, EntityLogicalName.IndexOf('"'));
                            }
                            else
                            {
                                EntityLogicalName = null;
                            }
                        }

                        // Fields are read only when the file both declares an entity logical name
                        // and contains the requested object literal.
                        if (!string.IsNullOrEmpty(EntityLogicalName) && ReferenceFileContents.IndexOf(FieldText + " = {") > 0)
                        {
                            int FieldsStartPosition = ReferenceFileContents.IndexOf(FieldText + " = {");
                            string FieldsText = ReferenceFileContents.Substring(FieldsStartPosition + (FieldText + " = {").Length);
                            // The text is cut at the first closing brace, so only the entries
                            // before it are listed.
                            if (FieldsText.IndexOf("}") > 0)
                            {
                                FieldsText = FieldsText.Trim();
                                FieldsText = FieldsText.Substring(0, FieldsText.IndexOf("}"));
                                List<string> Fields = FieldsText.Split(new string[] { @",", }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                foreach (string FieldPair in Fields)
                                {
                                    string Id = FieldPair.Trim();
                                    if (Id.IndexOf(@":") > 0)
                                    {
                                        Id = Id.Substring(0, Id.IndexOf(@":"));
                                    }
                                    string DisplayText = Id;
                                    string Description = string.Empty;
                                    // With a connection and matching metadata, the shown text
                                    // becomes the display name followed by the logical name in
                                    // braces and the description comes from metadata; otherwise
                                    // the bare key is shown with an empty description.
                                    if (CRM_Solution_ManagerPackage.ConnectionInfo != null)
                                    {
                                        if (!string.IsNullOrEmpty(EntityLogicalName))
                                        {
                                            try
                                            {
                                                EntityMetdataCollection Entities = CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.Entities;
                                                EntityMetadata Entity = Entities.Where(EntityTemp => EntityTemp.LogicalName == EntityLogicalName).FirstOrDefault();
                                                if (Entity != null)
                                                {
                                                    AttributeMetadata AttributeTemp = Entity.Attributes[Id];
                                                    if (AttributeTemp != null)
                                                    {
                                                        DisplayText = AttributeTemp.DisplayName + " {" + DisplayText + "}";
                                                        Description = AttributeTemp.Description;
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }
                                    }

                                    // The inserted text wraps the key in double quotes, matching
                                    // the string argument getAttribute and getControl take.
                                    Completions.Add(new Completion(DisplayText, PrependText + "\"" + Id + "\"" + AppendText, Description, new BitmapImage(new Uri(FileHelper.AssemblyDirectory + @"\Resources\CRM_16x16.png")), null));
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }

            // Sorting uses the shown text, so enriched entries order by display name; entries
            // repeated across several references are kept as duplicates.
            Completions = Completions.OrderBy(CompletionTemp => CompletionTemp.DisplayText).ToList();

            return Completions;
        }

        /// <summary>
        /// For http or https references, a solution project serving that host is tried first and
        /// the URL is downloaded if that fails; other paths are resolved relative to the current
        /// document. An empty string comes back when nothing is found, so the callers' marker
        /// searches fail and no entries are added.
        /// </summary>
        private static string GetReferenceFileContents(string ReferenceURI, string ReferencedPath)
        {
            if (ReferenceURI.ToLowerInvariant().StartsWith("http"))
            {
                Project Project = FindProject(ReferenceURI);

                if (Project != null)
                {
                    Uri uri = new Uri(ReferenceURI);
                    string ReturnString = Project.Properties.Item("FullPath").Value.ToString();
                    // The URL path is decoded and turned into a Windows path appended to the
                    // project's FullPath, so /Scripts/My%20File.js becomes Scripts\My File.js
                    // under the project folder.
                    ReturnString = ReturnString + (HttpUtility.UrlDecode(uri.AbsolutePath.Substring(1))).Replace("/", "\\");

                    if (System.IO.File.Exists(ReturnString))
                    {
                        return System.IO.File.ReadAllText(ReturnString);
                    }
                }

                try
                {
                    // The download is read with StreamReader's default encoding detection, and any
                    // network or read error falls through to the empty-string return.
                    using (WebClient client = new WebClient())
                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream(client.DownloadData(ReferenceURI)))
                    {
                        ms.Position = 0;
                        using (System.IO.StreamReader sr = new System.IO.StreamReader(ms))
                        {
                            return sr.ReadToEnd();
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
            else
            {
                string ReturnString = FileHelper.GetFilePath(ReferenceURI, ReferencedPath);

                if (System.IO.File.Exists(ReturnString))
                {
                    return System.IO.File.ReadAllText(ReturnString);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Compares the reference's scheme and authority, such as http plus host and port, exactly
        /// against four web application URL properties of each project and returns the first
        /// project that matches any of them, or null. A property holding a trailing slash or extra
        /// path does not count as a match.
        /// </summary>
        private static Project FindProject(string ReferenceURI)
        {
            Uri Uri = new Uri(ReferenceURI);
            string _URIBase = Uri.Scheme + @"://" + Uri.Authority;

            foreach (Project ProjectTemp in CRM_Solution_ManagerPackage.Application.Solution.Projects)
            {
                string IISUrl = ProjectTemp.Properties.Contains(@"WebApplication.IISUrl") ? ProjectTemp.Properties.Item(@"WebApplication.IISUrl").Value.ToString() : null;
                string DebugUrl = ProjectTemp.Properties.Contains(@"WebApplication.CurrentDebugUrl") ? ProjectTemp.Properties.Item(@"WebApplication.CurrentDebugUrl").Value.ToString() : null;
                string NonSecureUrl = ProjectTemp.Properties.Contains(@"WebApplication.NonSecureUrl") ? ProjectTemp.Properties.Item(@"WebApplication.NonSecureUrl").Value.ToString() : null;
                string BrowseUrl = ProjectTemp.Properties.Contains(@"WebApplication.BrowseURL") ? ProjectTemp.Properties.Item(@"WebApplication.BrowseURL").Value.ToString() : null;

                if (IISUrl == _URIBase || DebugUrl == _URIBase || NonSecureUrl == _URIBase || BrowseUrl == _URIBase)
                {
                    return ProjectTemp;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the span from the word extent at caret minus one, tracked edge-inclusively so it
        /// grows as the user keeps typing inside it.
        /// </summary>
        private ITrackingSpan FindTokenSpanAtPosition(ITrackingPoint point, ICompletionSession session)
        {
            // This method finds the token span before the current token span and builds the replacement token span
            ITextStructureNavigator navigator = m_navigatorselector.GetTextStructureNavigator(session.TextView.TextBuffer);
            SnapshotPoint snapPoint = session.TextView.Caret.Position.BufferPosition - 1;
            TextExtent extent = navigator.GetExtentOfWord(snapPoint);
            return snapPoint.Snapshot.CreateTrackingSpan(extent.Span, SpanTrackingMode.EdgeInclusive);
        }

        /// <summary>
        /// Only records the disposed state and suppresses finalization; the held buffer and
        /// services are not released here.
        /// </summary>
        public void Dispose()
        {
            if (!m_isDisposed)
            {
                GC.SuppressFinalize(this);
                m_isDisposed = true;
            }
        }
    }
}
