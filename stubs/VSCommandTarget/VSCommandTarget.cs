// Stand-in for VSCommandTarget<T>, the base class of an editor command filter (outside code that no
// registry serves), written from its caller ScriptCompletionCommandHandler: it puts itself first in
// a text view's chain of command targets, hands the commands of T's command group that the subclass
// supports to Execute, and passes every other command, and those that Execute leaves, to the
// target that had the view's commands before it.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.TextManager.Interop;

namespace GaldeRel.CRM_Solution_Manager.Intellisense
{
    /// <summary>
    /// T is a command enumeration whose Guid attribute names its command group, such as
    /// VSConstants.VSStd2KCmdID.
    /// </summary>
    public abstract class VSCommandTarget<T> : IOleCommandTarget where T : struct
    {
        private readonly Guid mCommandGroup = typeof(T).GUID;
        private readonly IOleCommandTarget mNextTarget;

        protected VSCommandTarget(IVsTextView VsTextView, IWpfTextView TextView)
        {
            this.TextView = TextView;
            ErrorHandler.ThrowOnFailure(VsTextView.AddCommandFilter(this, out mNextTarget));
        }

        protected IWpfTextView TextView { get; private set; }

        protected abstract IEnumerable<T> SupportedCommands { get; }

        /// <summary>
        /// True when the command was handled; false passes it on to the next target.
        /// </summary>
        protected abstract bool Execute(T Command, uint Options, IntPtr PvaIn, IntPtr PvaOut);

        protected abstract T ConvertFromCommandId(uint Id);

        protected abstract uint ConvertFromCommand(T Command);

        /// <summary>
        /// Runs the command in the target after this one; true when that succeeded.
        /// </summary>
        protected bool ExecuteNext(T Command, uint Options, IntPtr PvaIn, IntPtr PvaOut)
        {
            Guid CommandGroup = mCommandGroup;
            return ErrorHandler.Succeeded(mNextTarget.Exec(ref CommandGroup, ConvertFromCommand(Command), Options, PvaIn, PvaOut));
        }

        private bool IsSupported(Guid CommandGroup, uint Id)
        {
            return CommandGroup == mCommandGroup && SupportedCommands.Contains(ConvertFromCommandId(Id));
        }

        public int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut)
        {
            if (IsSupported(pguidCmdGroup, nCmdID) && Execute(ConvertFromCommandId(nCmdID), nCmdexecopt, pvaIn, pvaOut))
            {
                return VSConstants.S_OK;
            }
            return mNextTarget.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);
        }

        /// <summary>
        /// The supported commands are enabled; the next target answers for the others.
        /// </summary>
        public int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText)
        {
            Guid CommandGroup = pguidCmdGroup;
            if (cCmds > 0 && prgCmds.Take((int)cCmds).All(Command => IsSupported(CommandGroup, Command.cmdID)))
            {
                for (int i = 0; i < cCmds; i++)
                {
                    prgCmds[i].cmdf = (uint)(OLECMDF.OLECMDF_SUPPORTED | OLECMDF.OLECMDF_ENABLED);
                }
                return VSConstants.S_OK;
            }
            return mNextTarget.QueryStatus(ref pguidCmdGroup, cCmds, prgCmds, pCmdText);
        }
    }
}
