using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.CRM_Solution_Manager.Intellisense;
using Microsoft.VisualStudio.Editor;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using Xunit;

namespace CRMSolutionManager.Tests
{
    /// <summary>
    /// Plays the editor's part: an object of an editor interface whose members answer from the
    /// given functions (by name, "get_" left off), each call recorded.
    /// </summary>
    internal class EditorObject : RealProxy
    {
        private readonly Dictionary<string, Func<object[], object>> mMembers;
        private readonly List<string> mCalls;

        private EditorObject(Type Interface, Dictionary<string, Func<object[], object>> Members, List<string> Calls)
            : base(Interface)
        {
            mMembers = Members;
            mCalls = Calls;
        }

        public static T Create<T>(Dictionary<string, Func<object[], object>> Members, List<string> Calls = null)
        {
            return (T)new EditorObject(typeof(T), Members, Calls ?? new List<string>()).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage Message)
        {
            IMethodCallMessage Call = (IMethodCallMessage)Message;
            string Name = Call.MethodName.StartsWith("get_") ? Call.MethodName.Substring(4) : Call.MethodName;
            object Value;
            if (Name == "GetHashCode")
            {
                Value = RuntimeHelpers.GetHashCode(this);
            }
            else if (Name == "Equals")
            {
                Value = ReferenceEquals(GetTransparentProxy(), Call.Args[0]);
            }
            else
            {
                mCalls.Add(Name);
                Value = mMembers.ContainsKey(Name) ? mMembers[Name](Call.Args) : null;
            }
            return new ReturnMessage(Value, null, 0, Call.LogicalCallContext, Call);
        }
    }

    /// <summary>
    /// The completions that form scripts get while an Xrm call is typed.
    /// </summary>
    public class IntellisenseTests : IDisposable
    {
        private readonly string mDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            CRM_Solution_ManagerPackage.ConnectionInfo = null;
            DteObject.SetPackageState("mCRMSolutionFile", null);
            DteObject.SetPackageState("mMetadataCache", null);
            Directory.Delete(mDirectory, true);
        }

        /// <summary>
        /// A text view over the text, with the caret at its end.
        /// </summary>
        private static ITextView View(string Text)
        {
            ITextSnapshot Snapshot = null;
            List<ITextSnapshotLine> Lines = new List<ITextSnapshotLine>();
            int LineStart = 0;
            foreach (string LineText in Text.Split('\n'))
            {
                int Start = LineStart, End = LineStart + LineText.Length;
                Lines.Add(EditorObject.Create<ITextSnapshotLine>(new Dictionary<string, Func<object[], object>>
                {
                    { "Start", Args => new SnapshotPoint(Snapshot, Start) },
                    { "End", Args => new SnapshotPoint(Snapshot, End) }
                }));
                LineStart = End + 1;
            }
            Snapshot = EditorObject.Create<ITextSnapshot>(new Dictionary<string, Func<object[], object>>
            {
                { "Length", Args => Text.Length },
                { "LineCount", Args => Lines.Count },
                { "Lines", Args => Lines },
                { "GetText", Args => Text.Substring(((Span)Args[0]).Start, ((Span)Args[0]).Length) },
                { "GetLineFromPosition", Args => Lines.Last(Line => Line.Start.Position <= (int)Args[0]) }
            });
            ITextBuffer Buffer = EditorObject.Create<ITextBuffer>(new Dictionary<string, Func<object[], object>> { { "CurrentSnapshot", Args => Snapshot } });
            IMappingPoint InsertionPoint = EditorObject.Create<IMappingPoint>(new Dictionary<string, Func<object[], object>>());
            ITextCaret Caret = EditorObject.Create<ITextCaret>(new Dictionary<string, Func<object[], object>>
            {
                { "Position", Args => new CaretPosition(new VirtualSnapshotPoint(new SnapshotPoint(Snapshot, Text.Length)), InsertionPoint, PositionAffinity.Successor) }
            });
            return EditorObject.Create<ITextView>(new Dictionary<string, Func<object[], object>>
            {
                { "TextBuffer", Args => Buffer },
                { "TextSnapshot", Args => Snapshot },
                { "Caret", Args => Caret }
            });
        }

        /// <summary>
        /// What the completion source offers after MethodName, as (shown, inserted, description).
        /// </summary>
        private static List<(string DisplayText, string InsertionText, string Description)> Completions(ITextView View, string MethodName, string PrependText, string AppendText)
        {
            MethodInfo GetCompletions = typeof(ScriptCompletionSource).GetMethod("GetCompletions", BindingFlags.Instance | BindingFlags.NonPublic);
            return (List<(string DisplayText, string InsertionText, string Description)>)GetCompletions.Invoke(new ScriptCompletionSource(null, null, null), new object[] { View, MethodName, PrependText, AppendText });
        }

        /// <summary>
        /// Logs on to the stand-in's organization from a linked solution with its metadata cached, and
        /// writes the account form's intellisense script as the program does; gives the script's path.
        /// </summary>
        private string LogOnAndWriteAccountScript(StandInServer Server)
        {
            IOrganizationService Service = Server.Connection().GetOrganizationService();
            OrganizationMetadata Organization = new OrganizationMetadata { OrganizationURL = Server.OrganizationURL };
            MetadataCache Cache = new MetadataCache(Path.Combine(mDirectory, "Contoso.crmmetadata"), true);
            Cache.OrganizationMetadatas.Add(Organization);
            Organization.RefreshFromCRM(Server.Discovery(Server.Connection()), Service).Wait();
            DteObject.SetPackageState("mCRMSolutionFile", new CRMSolutionFile(Path.Combine(mDirectory, "Contoso.crmsolution")));
            DteObject.SetPackageState("mMetadataCache", Cache);
            CRM_Solution_ManagerPackage.ConnectionInfo = Server.Connection();

            Entity Form = ObjectHelper.GetEntityById(Service, "systemform", new Guid("5d1c43c2-8d5e-4b2e-9b6f-0a1b2c3d4e40"), new ColumnSet(true));
            string ScriptPath = Path.Combine(Directory.CreateDirectory(Path.Combine(mDirectory, "Intellisense")).FullName, "Account.js");
            File.WriteAllText(ScriptPath, JavaScriptHelper.GetJavascriptIntellisenseCode(Service, new Version(6, 1), Form, Organization.Entities["account"]));
            return ScriptPath;
        }

        [Fact]
        public void GetAttributeAndGetControlOfferTheFormFieldsOfTheReferencedEntity()
        {
            using (StandInServer Server = new StandInServer())
            {
                string Reference = "/// <reference path=\"" + LogOnAndWriteAccountScript(Server) + "\" />\n";
                ITextView Script = View(Reference + "function onLoad() {\n    Xrm.Page.getAttribute(");

                // Named by their display names from the metadata, sorted by them, inserted as quoted logical names.
                var Attributes = Completions(Script, "getAttribute", "(", ")");
                Assert.Equal(new[] { "Account Name {name}", "Industry {industrycode}", "Primary Contact {primarycontactid}" }, Attributes.Select(Item => Item.DisplayText));
                Assert.Equal(new[] { "(\"name\")", "(\"industrycode\")", "(\"primarycontactid\")" }, Attributes.Select(Item => Item.InsertionText));
                Assert.Equal(new[] { "name", "industrycode", "primarycontactid" }, Completions(Script, "getControl", "(", "").Select(Item => Item.InsertionText.Trim('(', '"')));

                // Logged off, the form's fields are still offered, by logical name.
                CRM_Solution_ManagerPackage.ConnectionInfo = null;
                Assert.Equal(new[] { "industrycode", "name", "primarycontactid" }, Completions(Script, "getAttribute", "(", ")").Select(Item => Item.DisplayText));

            }
        }

        [Fact]
        public void SetValueAndComparisonsOfferTheOptionsOfTheAttributeOnTheLine()
        {
            using (StandInServer Server = new StandInServer())
            {
                string Reference = "/// <reference path=\"" + LogOnAndWriteAccountScript(Server) + "\" />\n";

                var Options = Completions(View(Reference + "    Xrm.Page.getAttribute(\"industrycode\").setValue("), "setValue", "(", ")");
                Assert.Equal(new[] { "Accounting = 1", "Consulting = 7", "Wholesale = 33" }, Options.Select(Item => Item.DisplayText));
                Assert.Equal(new[] { "(1)", "(7)", "(33)" }, Options.Select(Item => Item.InsertionText));

                var Compared = Completions(View(Reference + "    if (Xrm.Page.getAttribute(\"industrycode\").getValue() =="), "==", "== ", "");
                Assert.Equal(new[] { "== 1", "== 7", "== 33" }, Compared.Select(Item => Item.InsertionText));

                // An attribute without options gets nothing.
                Assert.Empty(Completions(View(Reference + "    Xrm.Page.getAttribute(\"name\").setValue("), "setValue", "(", ")"));
            }
        }

        [Fact]
        public void FormMethodsWithFixedArgumentsOfferTheirValues()
        {
            var Levels = Completions(null, "setRequiredLevel", "(", ")");
            Assert.Equal(new[] { "(\"none\")", "(\"required\")", "(\"recommended\")" }, Levels.Select(Item => Item.InsertionText));
            Assert.Equal(new[] { "()", "(\"saveandnew\")", "(\"saveandclose\")" }, Completions(null, "save", "(", ")").Select(Item => Item.InsertionText));
            Assert.Empty(Completions(null, "getValue", "(", ")"));
        }

        [Fact]
        public void WithoutALicenceNoEditorGetsTheCompletionHandler()
        {
            DteObject.SetPackageState("mLicenseInfo", null);
            List<string> Calls = new List<string>();
            ScriptTextViewCreationListener Listener = new ScriptTextViewCreationListener
            {
                AdapterService = EditorObject.Create<IVsEditorAdaptersFactoryService>(new Dictionary<string, Func<object[], object>>(), Calls)
            };
            IVsTextView Adapter = EditorObject.Create<IVsTextView>(new Dictionary<string, Func<object[], object>>(), Calls);

            Listener.VsTextViewCreated(Adapter);

            // The view is neither looked up nor given a command filter.
            Assert.Empty(Calls);
        }
    }
}
