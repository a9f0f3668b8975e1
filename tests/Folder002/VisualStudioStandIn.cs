using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using GaldeRel.CRM_Solution_Manager;

namespace CRMSolutionManager.Tests
{
    /// <summary>
    /// Plays Visual Studio's part for the package's static code: an EnvDTE object whose
    /// properties are given values, the rest answering null, and the package state that
    /// Visual Studio's events would set.
    /// </summary>
    internal class DteObject : RealProxy
    {
        private readonly Dictionary<string, object> mValues;

        private DteObject(Type Interface, Dictionary<string, object> Values)
            : base(Interface)
        {
            mValues = Values;
        }

        /// <summary>
        /// An object of the EnvDTE interface T; "Items" is what it enumerates, and a
        /// Func&lt;object[], object&gt; value answers the calls of the method of its name.
        /// </summary>
        public static T Create<T>(Dictionary<string, object> Values)
        {
            return (T)new DteObject(typeof(T), Values).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage Message)
        {
            IMethodCallMessage Call = (IMethodCallMessage)Message;
            string Name = Call.MethodName.StartsWith("get_") ? Call.MethodName.Substring(4) : Call.MethodName;
            object Value;
            if (Name == "GetEnumerator")
            {
                Value = ((IEnumerable)mValues["Items"]).GetEnumerator();
            }
            else
            {
                mValues.TryGetValue(Name, out Value);
                // A function given for a method answers from the call's arguments.
                Func<object[], object> Answer = Value as Func<object[], object>;
                if (Answer != null)
                {
                    Value = Answer(Call.Args);
                }
            }
            return new ReturnMessage(Value, null, 0, Call.LogicalCallContext, Call);
        }

        /// <summary>
        /// Visual Studio with a solution of C# projects of the given names, none under source control.
        /// </summary>
        public static EnvDTE80.DTE2 Solution(params string[] ProjectNames)
        {
            List<EnvDTE.Project> Projects = new List<EnvDTE.Project>();
            foreach (string Name in ProjectNames)
            {
                Projects.Add(Create<EnvDTE.Project>(new Dictionary<string, object> { { "Name", Name }, { "Kind", "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}" } }));
            }
            EnvDTE.Projects ProjectCollection = Create<EnvDTE.Projects>(new Dictionary<string, object> { { "Items", Projects } });
            EnvDTE.Solution Solution = Create<EnvDTE.Solution>(new Dictionary<string, object> { { "Projects", ProjectCollection } });
            EnvDTE.SourceControl SourceControl = Create<EnvDTE.SourceControl>(new Dictionary<string, object> { { "IsItemUnderSCC", false } });
            return Create<EnvDTE80.DTE2>(new Dictionary<string, object> { { "Solution", Solution }, { "SourceControl", SourceControl } });
        }

        /// <summary>
        /// Sets a private static field of the package, as its initialization and events do.
        /// </summary>
        public static void SetPackageState(string FieldName, object Value)
        {
            typeof(CRM_Solution_ManagerPackage).GetField(FieldName, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Value);
        }
    }
}
