using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.CRM_Solution_Manager.Intellisense;
using Microsoft.VisualStudio.Editor;
using Microsoft.VisualStudio.TextManager.Interop;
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
    /// The JS/TS intellisense's part that runs without WPF: its text view listener's licence gate.
    /// The completions themselves are WPF objects, which Mono lacks.
    /// </summary>
    public class IntellisenseTests
    {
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
