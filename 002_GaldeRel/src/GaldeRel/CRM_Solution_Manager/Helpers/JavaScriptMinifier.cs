using System;
using System.IO;
using System.Linq;
using System.Text;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
    /// <summary>
    /// Shrinks script and style sheet files for publishing: comments go, and white space is kept
    /// only where the code needs it. Strings, template literals and regular expression literals
    /// are copied as they are.
    /// </summary>
    internal class JavaScriptMinifier
    {
        #region Constants

        /// <summary>
        /// Words after which a slash starts a regular expression rather than a division.
        /// </summary>
        private static readonly string[] mRegexKeywords = { "return", "typeof", "case", "do", "else", "in", "delete", "void", "throw", "new" };

        #endregion

        #region JavaScript

        /// <summary>
        /// The minified content of the script file.
        /// </summary>
        public string Minify(string FilePath)
        {
            return MinifyJavaScript(File.ReadAllText(FilePath));
        }

        public static string MinifyJavaScript(string Script)
        {
            StringBuilder Output = new StringBuilder(Script.Length);
            bool PendingSpace = false;
            bool PendingLineBreak = false;
            int Index = 0;
            while (Index < Script.Length)
            {
                char Current = Script[Index];
                char Next = Index + 1 < Script.Length ? Script[Index + 1] : '\0';
                if (Current == '/' && Next == '/')
                {
                    // A line comment ends at the line break, which is then read as white space.
                    while (Index < Script.Length && Script[Index] != '\n')
                    {
                        Index++;
                    }
                    PendingSpace = true;
                }
                else if (Current == '/' && Next == '*')
                {
                    int End = Script.IndexOf("*/", Index + 2, StringComparison.Ordinal);
                    End = End < 0 ? Script.Length : End + 2;
                    // A comment spanning lines can end a statement, as a line break does.
                    PendingLineBreak |= Script.IndexOf('\n', Index, End - Index) >= 0;
                    PendingSpace = true;
                    Index = End;
                }
                else if (char.IsWhiteSpace(Current))
                {
                    PendingLineBreak |= Current == '\n';
                    PendingSpace = true;
                    Index++;
                }
                else
                {
                    if (PendingSpace)
                    {
                        AppendWhiteSpace(Output, Current, PendingLineBreak);
                        PendingSpace = false;
                        PendingLineBreak = false;
                    }
                    if (Current == '"' || Current == '\'' || Current == '`')
                    {
                        Index = CopyLiteral(Output, Script, Index, Current);
                    }
                    else if (Current == '/' && StartsRegex(Output))
                    {
                        Index = CopyRegex(Output, Script, Index);
                    }
                    else
                    {
                        Output.Append(Current);
                        Index++;
                    }
                }
            }
            return Output.ToString();
        }

        /// <summary>
        /// Writes what white space must become before the character Next: nothing, a space
        /// between two words or within "+ +", "- -" and "/ /", or a line break where a statement
        /// may end without a semicolon.
        /// </summary>
        private static void AppendWhiteSpace(StringBuilder Output, char Next, bool HasLineBreak)
        {
            if (Output.Length == 0)
            {
                return;
            }
            char Previous = Output[Output.Length - 1];
            if (HasLineBreak && (IsWordChar(Previous) || "}])+-\"'`".IndexOf(Previous) >= 0) && (IsWordChar(Next) || "{[(+-!~\"'`/".IndexOf(Next) >= 0))
            {
                Output.Append('\n');
            }
            else if ((IsWordChar(Previous) && IsWordChar(Next)) || (Previous == '+' && Next == '+') || (Previous == '-' && Next == '-') || (Previous == '/' && Next == '/'))
            {
                Output.Append(' ');
            }
        }

        private static bool IsWordChar(char Character)
        {
            return char.IsLetterOrDigit(Character) || Character == '_' || Character == '$' || Character == '\\' || Character > 126;
        }

        /// <summary>
        /// Copies a string or template literal, escapes included, and returns the index after it.
        /// </summary>
        private static int CopyLiteral(StringBuilder Output, string Text, int Index, char Quote)
        {
            Output.Append(Text[Index++]);
            while (Index < Text.Length)
            {
                char Current = Text[Index++];
                Output.Append(Current);
                if (Current == '\\' && Index < Text.Length)
                {
                    Output.Append(Text[Index++]);
                }
                else if (Current == Quote)
                {
                    break;
                }
            }
            return Index;
        }

        /// <summary>
        /// A slash starts a regular expression where no value comes before it: after an operator,
        /// an opening bracket, a separator, a keyword such as return, or at the start.
        /// </summary>
        private static bool StartsRegex(StringBuilder Output)
        {
            string Written = Output.ToString().TrimEnd();
            if (Written.Length == 0)
            {
                return true;
            }
            char Previous = Written[Written.Length - 1];
            if ("(,=:[!&|?{};+-*%<>~^".IndexOf(Previous) >= 0)
            {
                return true;
            }
            return mRegexKeywords.Any(Keyword => Written.EndsWith(Keyword, StringComparison.Ordinal) && (Written.Length == Keyword.Length || !IsWordChar(Written[Written.Length - Keyword.Length - 1])));
        }

        /// <summary>
        /// Copies a regular expression literal, with its classes, escapes and flags.
        /// </summary>
        private static int CopyRegex(StringBuilder Output, string Script, int Index)
        {
            Output.Append(Script[Index++]);
            bool InClass = false;
            while (Index < Script.Length)
            {
                char Current = Script[Index++];
                Output.Append(Current);
                if (Current == '\\' && Index < Script.Length)
                {
                    Output.Append(Script[Index++]);
                }
                else if (Current == '[')
                {
                    InClass = true;
                }
                else if (Current == ']')
                {
                    InClass = false;
                }
                else if (Current == '/' && !InClass)
                {
                    break;
                }
            }
            while (Index < Script.Length && char.IsLetter(Script[Index]))
            {
                Output.Append(Script[Index++]);
            }
            return Index;
        }

        #endregion

        #region CSS

        /// <summary>
        /// Drops comments and the white space around braces, semicolons, commas, child combinators
        /// and after colons, and the last semicolon of each rule. A space before a colon is kept,
        /// since "a :hover" and "a:hover" select different elements.
        /// </summary>
        public static string MinifyCSS(string CSS)
        {
            StringBuilder Output = new StringBuilder(CSS.Length);
            int Index = 0;
            while (Index < CSS.Length)
            {
                char Current = CSS[Index];
                if (Current == '/' && Index + 1 < CSS.Length && CSS[Index + 1] == '*')
                {
                    int End = CSS.IndexOf("*/", Index + 2, StringComparison.Ordinal);
                    Index = End < 0 ? CSS.Length : End + 2;
                }
                else if (char.IsWhiteSpace(Current))
                {
                    while (Index < CSS.Length && char.IsWhiteSpace(CSS[Index]))
                    {
                        Index++;
                    }
                    char Previous = Output.Length == 0 ? '{' : Output[Output.Length - 1];
                    char Next = Index < CSS.Length ? CSS[Index] : '}';
                    bool CommentNext = Next == '/' && Index + 1 < CSS.Length && CSS[Index + 1] == '*';
                    if ("{};,>:".IndexOf(Previous) < 0 && "{};,>".IndexOf(Next) < 0 && !CommentNext)
                    {
                        Output.Append(' ');
                    }
                }
                else if (Current == '"' || Current == '\'')
                {
                    Index = CopyLiteral(Output, CSS, Index, Current);
                }
                else
                {
                    if (Current == '}' && Output.Length > 0 && Output[Output.Length - 1] == ';')
                    {
                        Output.Length--;
                    }
                    if ("{};,>".IndexOf(Current) >= 0 && Output.Length > 0 && Output[Output.Length - 1] == ' ')
                    {
                        Output.Length--;
                    }
                    Output.Append(Current);
                    Index++;
                }
            }
            return Output.ToString().Trim();
        }

        #endregion
    }
}
