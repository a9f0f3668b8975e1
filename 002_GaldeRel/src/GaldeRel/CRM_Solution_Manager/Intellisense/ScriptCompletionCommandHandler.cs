/*
 * Drives a completion session in the text editor from standard editor commands, and supplies a
 * completion set that narrows its items to the text being typed. Execute handles Esc, explicit
 * completion requests and commit keys before passing the command on with ExecuteNext. Afterwards
 * it reads the word just before the caret and opens a session when '(' follows a listed name or
 * when the word is a comparison operator. The current session lives in the Session property, is
 * set by ShowCompletion and is cleared by the Dismissed handler. ScriptCompletionSet keeps the
 * full item list, and its Filter trims brackets and a leading operator from the typed text before
 * a case-insensitive substring match.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;

using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Editor;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Operations;
using Microsoft.VisualStudio.TextManager.Interop;

using IServiceProvider = System.IServiceProvider;
#endregion

namespace GaldeRel.CRM_Solution_Manager.Intellisense
{
    internal class ScriptCompletionCommandHandler : VSCommandTarget<VSConstants.VSStd2KCmdID>
    {
        /// <summary>
        /// Execute checks the word in front of a typed '(' against this list; a match opens a
        /// completion session.
        /// </summary>
        public static List<string> ValidMethodNames = new List<string> { "getAttribute", "getControl", "setRequiredLevel", "setSubmitMode", "save", "setValue", "==", "<=", ">=", "===", "<==", ">==" };
        /// <summary>
        /// Filter walks this list in order and strips every operator that matches the start of the
        /// remaining text, so "===" must come before "==": "===x" becomes "x", whereas stripping
        /// "==" first would leave "=x".
        /// </summary>
        public static List<string> JavaScriptComparisonOperators = new List<string> { "===", "<==", ">==", "==", "<=", ">=" };
        /// <summary>
        /// Broker creates completion sessions, and Navigator finds the extent of the word before
        /// the caret.
        /// </summary>
        private readonly ICompletionBroker Broker;
        private readonly ITextStructureNavigator Navigator;

        public ScriptCompletionCommandHandler(ICompletionBroker broker, IVsTextView vsTextView, ITextStructureNavigator nav, IWpfTextView textView)
            : base(vsTextView, textView)
        {
            Broker = broker;
            Navigator = nav;
        }

        /// <summary>
        /// Holds at most one active session; ShowCompletion sets it only if Start left the session
        /// open, and OnSessionDismissed clears it.
        /// </summary>
        private ICompletionSession Session
        {
            get;
            set;
        }

        protected override bool Execute(VSConstants.VSStd2KCmdID command, uint options, IntPtr pvaIn, IntPtr pvaOut)
        {
            char Typed = '\0';
            eSessionType SessionType = eSessionType.Method;

            try
            {
                if (command == VSConstants.VSStd2KCmdID.TYPECHAR)
                {
                    // For TYPECHAR the typed character arrives as a native VARIANT in pvaIn, so it
                    // is unpacked and narrowed through ushort to a char.
                    Typed = (char)(ushort)Marshal.GetObjectForNativeVariant(pvaIn);
                }
                // 1. Pre-process
                if (command == VSConstants.VSStd2KCmdID.CANCEL)
                {
                    // Esc
                    return Cancel();
                }
                if (command == VSConstants.VSStd2KCmdID.AUTOCOMPLETE ||
                    command == VSConstants.VSStd2KCmdID.COMPLETEWORD)
                {
                    return AutoComplete(SessionType);
                }
                if (command == VSConstants.VSStd2KCmdID.SHOWMEMBERLIST)
                {
                    return ShowMemberList(SessionType);
                }

                if (IsCompletionRequested(command, Typed))
                {
                    // Tab forces a commit even when nothing is selected. Return and terminal
                    // characters commit only when an item is selected and dismiss the session
                    // otherwise.
                    bool CompleteResult = Complete(command == VSConstants.VSStd2KCmdID.TAB);

                    // For Return and Tab the outcome of Complete is returned without calling
                    // ExecuteNext. A terminal character falls through so that it is still
                    // inserted.
                    if (command == VSConstants.VSStd2KCmdID.RETURN ||
                        command == VSConstants.VSStd2KCmdID.TAB)
                    {
                        return CompleteResult;
                    }
                }

                // 2. Post-process
                bool Result = ExecuteNext(command, options, pvaIn, pvaOut);

                if (command == VSConstants.VSStd2KCmdID.BACKSPACE ||
                    command == VSConstants.VSStd2KCmdID.DELETE)
                {
                    // After a deletion the shorter word is re-filtered rather than the session
                    // being dismissed.
                    Filter(Session, SessionType);
                    return Result;
                }
                // Runs after ExecuteNext has inserted the character, so for "getAttribute(" the
                // caret sits past '(' and moving back two lands inside "getAttribute". Near the
                // start of the buffer the subtraction can throw; the empty catch absorbs it and
                // Execute returns true.
                SnapshotPoint WordSnapshotPoint = TextView.Caret.Position.BufferPosition - 2;
                TextExtent WordExtent = Navigator.GetExtentOfWord(WordSnapshotPoint);
                string WordText = WordExtent.Span.GetText();

                if (command == VSConstants.VSStd2KCmdID.TYPECHAR &&
                    Typed == '(' &&
                    ValidMethodNames.Contains(WordText))
                {
                    ShowCompletion(false);
                }
                else if (JavaScriptComparisonOperators.Contains(WordText))
                {
                    ShowCompletion(false);
                    // SessionType changes only after the session opens, so the Filter call below
                    // does nothing for an operator session, because Filter acts only on Method.
                    SessionType = eSessionType.ComparisonOperator;
                }
                Filter(Session, SessionType);
            }
            catch (Exception)
            {
            }
            return true;
        }

        private bool Cancel()
        {
            return Dismiss(Session);
        }

        private bool AutoComplete(eSessionType SessionType)
        {
            if (ShowCompletion(true))
            {
                // Recalculate rebuilds the completion sets for the new session before the first
                // filter and selection.
                Session.Recalculate();
                Filter(Session, SessionType);
                return Complete(true);
            }

            return false;
        }

        private bool ShowMemberList(eSessionType SessionType)
        {
            if (ShowCompletion(true))
            {
                Session.Recalculate();
                Filter(Session, SessionType);
                return true;
            }
            return false;
        }

        private void Filter(ICompletionSession session, eSessionType SessionType)
        {
            if (IsSessionActive(session) &&
                SessionType == eSessionType.Method)
            {
                session.SelectedCompletionSet.Filter();
                session.SelectedCompletionSet.SelectBestMatch();
            }
        }

        /// <summary>
        /// Returns false without a new session if one is already active. With adjust set, the
        /// session starts at the beginning of the word under the caret, so the existing prefix
        /// falls inside the applicable span.
        /// </summary>
        private bool ShowCompletion(bool adjust = false)
        {
            if (IsSessionActive(Session))
            {
                return false;
            }

            SnapshotPoint position = TextView.Caret.Position.BufferPosition;
            ITextSnapshot snapshot = position.Snapshot;
            int completionPos = position.Position;
            ITextSnapshotLine line = snapshot.GetLineFromPosition(completionPos);

            if (adjust)
            {
                completionPos = GetCompletionStart(snapshot, line, completionPos);
            }

            ICompletionSession session = Broker.CreateCompletionSession(
            TextView,
            snapshot.CreateTrackingPoint(completionPos, PointTrackingMode.Positive),
            true);

            // The handler is attached before Start so that a session which dismisses itself during
            // Start is still unhooked.
            session.Dismissed += OnSessionDismissed;
            session.Start();

            // Start can dismiss the session at once; such a session is never stored.
            if (!session.IsDismissed)
            {
                Session = session;
                return true;
            }

            return false;
        }

        private bool Complete(bool force = false)
        {
            if (IsSessionActive(Session))
            {
                // Commits the selected item, or the current one when forced; otherwise the session
                // is closed without inserting anything.
                if (Session.SelectedCompletionSet.SelectionStatus.IsSelected || force)
                {
                    Session.Commit();
                    return true;
                }
                else
                {
                    Session.Dismiss();
                }
            }
            return false;
        }

        private bool Dismiss(ICompletionSession session)
        {
            if (session != null &&
                !session.IsDismissed)
            {
                session.Dismiss();
                return true;
            }
            return false;
        }

        private void OnSessionDismissed(object sender, EventArgs e)
        {
            ICompletionSession session = sender as ICompletionSession;

            // Unhooking here keeps each session from holding a handler after it ends.
            session.Dismissed -= OnSessionDismissed;

            // Session is cleared only if it is still the dismissed one, so a newer session is not
            // lost.
            if (Session == session)
            {
                Session = null;
            }
        }

        private bool IsSessionActive(ICompletionSession session)
        {
            if (session == null)
            {
                return false;
            }
            return session.IsStarted && !session.IsDismissed;
        }

        private bool IsCompletionRequested(VSConstants.VSStd2KCmdID command, char typed)
        {
            switch (command)
            {
                case VSConstants.VSStd2KCmdID.RETURN:
                case VSConstants.VSStd2KCmdID.TAB:
                    return true;
                case VSConstants.VSStd2KCmdID.TYPECHAR:
                    return IsTerminalCharacter(typed);
                case VSConstants.VSStd2KCmdID.BACKSPACE:
                default:
                    return false;
            }
        }

        private bool IsStartCharacter(char typed)
        {
           
            switch (typed)
            {
                case '(':
                    return true;
                default:
                    return (char.IsLetterOrDigit(typed));
            }
        }

        private bool IsTerminalCharacter(char typed)
        {
            switch (typed)
            {
               
                case ' ':
                    // A space commits only when no item's display text contains a space, so items
                    // with spaces keep the session open while typing. With no active session a
                    // space is not terminal.
                    return (IsSessionActive(Session)) ? !Session.CompletionSets.Any(set => set.Completions.Any(x => x.DisplayText.Contains(' '))) : false;
                default:
                    // Any character other than a letter, digit or '(' is terminal; for example,
                    // '.' or ';' commits an active session.
                    return (!IsStartCharacter(typed));
            }
        }

        /// <summary>
        /// Scans left from the caret to just after the nearest whitespace on the same line. For a
        /// line "  getAtt" with the caret at offset 8, the scan stops on the space at 1 and returns
        /// 2. With no whitespace it returns the line start.
        /// </summary>
        private int GetCompletionStart(ITextSnapshot snapshot, ITextSnapshotLine line, int position)
        {
            int completionPos = position;

            while (completionPos > line.Start.Position)
            {
                if (char.IsWhiteSpace(snapshot[--completionPos]))
                {
                    completionPos++;
                    break;
                }
            }

            // Math.Max keeps the result at or after the line start.
            return Math.Max(completionPos, line.Start.Position);
        }

        /// <summary>
        /// True for Return and Tab; for other commands, true when a session is active or the typed
        /// character is whitespace.
        /// </summary>
        private bool ShouldStopIgnoring(VSConstants.VSStd2KCmdID command, char typed)
        {
            switch (command)
            {
                case VSConstants.VSStd2KCmdID.RETURN:
                case VSConstants.VSStd2KCmdID.TAB:
                    return true;
                default:
                    return (IsSessionActive(Session) ||  char.IsWhiteSpace(typed));
            }
        }

        /// <summary>
        /// Lists the standard editor commands this handler declares as its own.
        /// </summary>
        protected override IEnumerable<VSConstants.VSStd2KCmdID> SupportedCommands
        {
            get
            {
                yield return VSConstants.VSStd2KCmdID.CANCEL;
                yield return VSConstants.VSStd2KCmdID.TYPECHAR;
                yield return VSConstants.VSStd2KCmdID.BACKSPACE;
                yield return VSConstants.VSStd2KCmdID.DELETE;
                yield return VSConstants.VSStd2KCmdID.RETURN;
                yield return VSConstants.VSStd2KCmdID.TAB;
                yield return VSConstants.VSStd2KCmdID.COMPLETEWORD;
                yield return VSConstants.VSStd2KCmdID.AUTOCOMPLETE;
                yield return VSConstants.VSStd2KCmdID.SHOWMEMBERLIST;
            }
        }

        /// <summary>
        /// Command ids map to the enum by a plain cast, and ConvertFromCommand casts back.
        /// </summary>
        protected override VSConstants.VSStd2KCmdID ConvertFromCommandId(uint id)
        {
            return (VSConstants.VSStd2KCmdID)id;
        }

        protected override uint ConvertFromCommand(VSConstants.VSStd2KCmdID command)
        {
            return (uint)command;
        }

        private enum eSessionType
        {
            Method,
            ComparisonOperator
        }

        
    }

    /// <summary>
    /// Keeps the complete list and a filtered list. Completions exposes the filtered
    /// ObservableCollection, which Filter edits in place instead of replacing.
    /// </summary>
    internal class ScriptCompletionSet : CompletionSet
    {

        ObservableCollection<Completion> mOriginalCompletions = null;
        ObservableCollection<Completion> mFilteredCompletions = null;

        public ScriptCompletionSet(
       string moniker,
       string displayName,
       ITrackingSpan applicableTo,
       IEnumerable<Completion> completions,
       IEnumerable<Completion> completionBuilders)
            : base(moniker, displayName, applicableTo, completions, completionBuilders)
        {
            // Two separate collections are built from the same items, so removing filtered entries
            // never touches the full list.
            mOriginalCompletions = new ObservableCollection<Completion>(completions);
            mFilteredCompletions = new ObservableCollection<Completion>(completions);

        }

        #region CompletionSet Members
        public override void Filter()
        {


            // Example: "(== 'val')" loses its '(' and everything from ')', leaving "== 'val'"; the
            // operator is then stripped and the rest trimmed to "'val'". Empty text at any stage
            // restores the full list.
            string Text = ApplicableTo.GetText(ApplicableTo.TextBuffer.CurrentSnapshot);
            if (String.IsNullOrEmpty(Text))
            {
                UpdateFilter(mOriginalCompletions);
                return;
            }
            if (Text.StartsWith("("))
            {
                Text = Text.Substring(1);
            }
            if (Text.Contains(")"))
            {
                Text = Text.Substring(0, Text.IndexOf(")"));
            }

            if (!String.IsNullOrEmpty(Text))
            {
                foreach (string Comp in ScriptCompletionCommandHandler.JavaScriptComparisonOperators)
                {
                    if (Text.StartsWith(Comp))
                    {
                        Text = Text.Substring(Comp.Length);
                    }
                }
                Text = Text.Trim();

            }
            if (String.IsNullOrEmpty(Text))
            {
                UpdateFilter(mOriginalCompletions);
                return;
            }
            
            // The match is a case-insensitive substring test, so "attr" keeps "getAttribute".
            var List = mOriginalCompletions.Where(CompletionTemp => CompletionTemp.DisplayText.ToLowerInvariant().Contains(Text.ToLowerInvariant())).ToList();

            UpdateFilter(List);


        }
        
        private void UpdateFilter(IList<Completion> Items)
        {
            // Adds missing items and then removes stale ones so the same collection instance stays
            // bound. Restored items are appended, so their order can differ from the full list.
            var FilteredList = Items.Where(Comp => !mFilteredCompletions.Contains(Comp)).ToList();
            var ItemsToRemove = mFilteredCompletions.Where(Comp => !Items.Contains(Comp)).ToList();

            foreach (Completion Comp in FilteredList)
            {
                mFilteredCompletions.Add(Comp);
            }
            foreach (Completion Comp in ItemsToRemove)
            {
                mFilteredCompletions.Remove(Comp);
            }
        }

        public override void SelectBestMatch()
        {
            // Proposes the first filtered item and marks it selected only when filtering removed
            // something, and unique when exactly one item remains. If the filtered list is empty,
            // the proposed item is null.
            SelectionStatus = new CompletionSelectionStatus(mFilteredCompletions.FirstOrDefault(), (mFilteredCompletions.Count < mOriginalCompletions.Count), Completions.Count == 1);
        }

        public override IList<Completion> Completions
        {
            get
            {
                return mFilteredCompletions;
            }
        }

       

        public override void Recalculate()
        {

            base.Recalculate();
        }

        #endregion
    }
}
