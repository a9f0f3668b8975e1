// Stand-in helper for DevExpress RegEx masks: a small regular-expression automaton that tells, as each character
// is typed, whether the text can still become a match (which .NET's Regex cannot tell). It knows literals,
// escapes (\d \w \s and escaped signs), '.', classes [...], groups, '|' and the quantifiers * + ? {n,m}.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Mask
{
    public class RegExMaskMatcher
    {
        private readonly State mStart;
        private readonly string mPattern;
        private int mPosition;

        public RegExMaskMatcher(string Pattern)
        {
            mPattern = Pattern;
            mPosition = 0;
            Node Root = ParseAlternation();
            if (mPosition < mPattern.Length)
            {
                throw new ArgumentException("Unexpected '" + mPattern[mPosition] + "' in mask " + mPattern);
            }
            mStart = Root.Compile(new State { Accept = true });
        }

        public bool IsPrefix(string Text)
        {
            return Run(Text).Count > 0;
        }

        public bool IsMatch(string Text)
        {
            foreach (State StateTemp in Run(Text))
            {
                if (StateTemp.Accept)
                {
                    return true;
                }
            }
            return false;
        }

        private HashSet<State> Run(string Text)
        {
            HashSet<State> Current = Closure(new[] { mStart });
            foreach (char CharTemp in Text)
            {
                List<State> Moved = new List<State>();
                foreach (State StateTemp in Current)
                {
                    if (StateTemp.Match != null && StateTemp.Match(CharTemp))
                    {
                        Moved.Add(StateTemp.Next);
                    }
                }
                Current = Closure(Moved);
                if (Current.Count == 0)
                {
                    break;
                }
            }
            return Current;
        }

        private static HashSet<State> Closure(IEnumerable<State> States)
        {
            HashSet<State> Result = new HashSet<State>();
            Stack<State> ToVisit = new Stack<State>(States);
            HashSet<State> Seen = new HashSet<State>();
            while (ToVisit.Count > 0)
            {
                State StateTemp = ToVisit.Pop();
                if (!Seen.Add(StateTemp))
                {
                    continue;
                }
                if (StateTemp.Split != null)
                {
                    foreach (State NextTemp in StateTemp.Split)
                    {
                        ToVisit.Push(NextTemp);
                    }
                }
                else
                {
                    Result.Add(StateTemp);
                }
            }
            return Result;
        }

        #region Parser

        private Node ParseAlternation()
        {
            List<Node> Choices = new List<Node> { ParseSequence() };
            while (mPosition < mPattern.Length && mPattern[mPosition] == '|')
            {
                mPosition++;
                Choices.Add(ParseSequence());
            }
            return Choices.Count == 1 ? Choices[0] : new AlternationNode(Choices);
        }

        private Node ParseSequence()
        {
            List<Node> Parts = new List<Node>();
            while (mPosition < mPattern.Length && mPattern[mPosition] != '|' && mPattern[mPosition] != ')')
            {
                Parts.Add(ParseRepeat());
            }
            return new SequenceNode(Parts);
        }

        private Node ParseRepeat()
        {
            Node Atom = ParseAtom();
            while (mPosition < mPattern.Length)
            {
                char CharTemp = mPattern[mPosition];
                int Min;
                int Max;
                if (CharTemp == '*')
                {
                    Min = 0;
                    Max = -1;
                    mPosition++;
                }
                else if (CharTemp == '+')
                {
                    Min = 1;
                    Max = -1;
                    mPosition++;
                }
                else if (CharTemp == '?')
                {
                    Min = 0;
                    Max = 1;
                    mPosition++;
                }
                else if (CharTemp == '{' && TryParseBraces(out Min, out Max))
                {
                }
                else
                {
                    break;
                }
                // A lazy '?' after a quantifier changes nothing about what can match.
                if (mPosition < mPattern.Length && mPattern[mPosition] == '?')
                {
                    mPosition++;
                }
                Atom = new RepeatNode(Atom, Min, Max);
            }
            return Atom;
        }

        private bool TryParseBraces(out int Min, out int Max)
        {
            int Close = mPattern.IndexOf('}', mPosition);
            Min = 0;
            Max = -1;
            if (Close < 0)
            {
                return false;
            }
            string[] Parts = mPattern.Substring(mPosition + 1, Close - mPosition - 1).Split(',');
            if (!int.TryParse(Parts[0], out Min))
            {
                return false;
            }
            if (Parts.Length == 1)
            {
                Max = Min;
            }
            else if (Parts[1].Length > 0 && !int.TryParse(Parts[1], out Max))
            {
                return false;
            }
            mPosition = Close + 1;
            return true;
        }

        private Node ParseAtom()
        {
            char CharTemp = mPattern[mPosition++];
            switch (CharTemp)
            {
                case '(':
                    if (mPosition + 1 < mPattern.Length && mPattern[mPosition] == '?' && mPattern[mPosition + 1] == ':')
                    {
                        mPosition += 2;
                    }
                    Node Inner = ParseAlternation();
                    if (mPosition >= mPattern.Length || mPattern[mPosition] != ')')
                    {
                        throw new ArgumentException("Missing ')' in mask " + mPattern);
                    }
                    mPosition++;
                    return Inner;
                case '[':
                    return ParseClass();
                case '.':
                    return new CharNode(CharIn => CharIn != '\n');
                // '^' and '$' compile to an empty sequence, so they match an empty stretch
                // anywhere and anchor nothing: "a^b" takes "ab", where in .NET Regex '^' holds
                // only at the start.
                case '^':
                case '$':
                    return new SequenceNode(new List<Node>());
                case '\\':
                    return new CharNode(ParseEscape());
                default:
                    return new CharNode(CharIn => CharIn == CharTemp);
            }
        }

        private Func<char, bool> ParseEscape()
        {
            char CharTemp = mPattern[mPosition++];
            switch (CharTemp)
            {
                case 'd':
                    return char.IsDigit;
                case 'D':
                    return CharIn => !char.IsDigit(CharIn);
                case 'w':
                    // \w here takes only letters, digits and '_', while .NET Regex's \w also takes
                    // nonspacing marks and other connector punctuation.
                    return CharIn => char.IsLetterOrDigit(CharIn) || CharIn == '_';
                case 'W':
                    return CharIn => !(char.IsLetterOrDigit(CharIn) || CharIn == '_');
                case 's':
                    return char.IsWhiteSpace;
                case 'S':
                    return CharIn => !char.IsWhiteSpace(CharIn);
                case 't':
                    return CharIn => CharIn == '\t';
                case 'n':
                    return CharIn => CharIn == '\n';
                case 'r':
                    return CharIn => CharIn == '\r';
                // Any other escaped character matches itself, so \b, \1 or \x41 read as the letter
                // or digit after the backslash, where .NET Regex reads a word boundary, a
                // backreference and a hex code.
                default:
                    return CharIn => CharIn == CharTemp;
            }
        }

        private Node ParseClass()
        {
            bool Negate = false;
            if (mPosition < mPattern.Length && mPattern[mPosition] == '^')
            {
                Negate = true;
                mPosition++;
            }
            List<Func<char, bool>> Parts = new List<Func<char, bool>>();
            bool First = true;
            while (mPosition < mPattern.Length && (mPattern[mPosition] != ']' || First))
            {
                First = false;
                char CharTemp = mPattern[mPosition++];
                if (CharTemp == '\\')
                {
                    Parts.Add(ParseEscape());
                    continue;
                }
                if (mPosition + 1 < mPattern.Length && mPattern[mPosition] == '-' && mPattern[mPosition + 1] != ']')
                {
                    char Last = mPattern[mPosition + 1];
                    if (Last == '\\')
                    {
                        Last = mPattern[mPosition + 2];
                        mPosition++;
                    }
                    mPosition += 2;
                    char Low = CharTemp;
                    Parts.Add(CharIn => CharIn >= Low && CharIn <= Last);
                    continue;
                }
                Parts.Add(CharIn => CharIn == CharTemp);
            }
            if (mPosition >= mPattern.Length)
            {
                throw new ArgumentException("Missing ']' in mask " + mPattern);
            }
            mPosition++;
            return new CharNode(CharIn =>
            {
                bool Found = Parts.Exists(PartTemp => PartTemp(CharIn));
                return Negate ? !Found : Found;
            });
        }

        #endregion

        #region Automaton

        private class State
        {
            public Func<char, bool> Match;
            public State Next;
            public List<State> Split;
            public bool Accept;
        }

        private abstract class Node
        {
            /// <summary>
            /// Builds this node's states in front of Next and returns the entry state.
            /// </summary>
            public abstract State Compile(State Next);
        }

        private class CharNode : Node
        {
            private readonly Func<char, bool> mMatch;

            public CharNode(Func<char, bool> Match)
            {
                mMatch = Match;
            }

            public override State Compile(State Next)
            {
                return new State { Match = mMatch, Next = Next };
            }
        }

        private class SequenceNode : Node
        {
            private readonly List<Node> mParts;

            public SequenceNode(List<Node> Parts)
            {
                mParts = Parts;
            }

            public override State Compile(State Next)
            {
                State Entry = Next;
                for (int i = mParts.Count - 1; i >= 0; i--)
                {
                    Entry = mParts[i].Compile(Entry);
                }
                return Entry;
            }
        }

        private class AlternationNode : Node
        {
            private readonly List<Node> mChoices;

            public AlternationNode(List<Node> Choices)
            {
                mChoices = Choices;
            }

            public override State Compile(State Next)
            {
                State Entry = new State { Split = new List<State>() };
                foreach (Node ChoiceTemp in mChoices)
                {
                    Entry.Split.Add(ChoiceTemp.Compile(Next));
                }
                return Entry;
            }
        }

        private class RepeatNode : Node
        {
            private readonly Node mInner;
            private readonly int mMin;
            private readonly int mMax;

            public RepeatNode(Node Inner, int Min, int Max)
            {
                mInner = Inner;
                mMin = Min;
                mMax = Max;
            }

            public override State Compile(State Next)
            {
                State Tail;
                if (mMax < 0)
                {
                    State Loop = new State { Split = new List<State>() };
                    Loop.Split.Add(mInner.Compile(Loop));
                    Loop.Split.Add(Next);
                    Tail = Loop;
                }
                else
                {
                    Tail = Next;
                    for (int i = 0; i < mMax - mMin; i++)
                    {
                        Tail = new State { Split = new List<State> { mInner.Compile(Tail), Next } };
                    }
                }
                for (int i = 0; i < mMin; i++)
                {
                    Tail = mInner.Compile(Tail);
                }
                return Tail;
            }
        }

        #endregion
    }
}
