/*
 * Supplies coloured text runs to a DevExpress RichEditControl through its syntax highlight service
 * interface. Execute reads the document's whole text, asks GetTokens for the runs, and applies
 * them in a single call; ForceExecute does the same. GetTokens chooses patterns by the file type
 * given to the constructor. Script and style text is scanned once; markup is first split into
 * comments and tags, and each tag is then scanned again for its name, attributes and quoted
 * values, with positions shifted back to the document. The static expressions are compiled once
 * and shared by every instance.
 */
namespace CRM_Solution_Manager.Forms
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraRichEdit.API.Native;
    using DevExpress.XtraRichEdit.Services;
    using GaldeRel.Crm.Common2011;

    /// <summary>
    /// Colours the source of a script, style sheet or markup file shown in a rich edit control: comments, strings,
    /// keywords, tags and attributes. Other file types are left plain.
    /// </summary>
    public class SyntaxHighlightService : ISyntaxHighlightService
    {
        #region Properties
        /// <summary>
        /// Matches never overlap and the scan moves left to right, so text inside a matched comment
        /// or string is never coloured again as a keyword. The \b anchors stop a keyword from
        /// matching inside a longer name, e.g. "for" inside "format".
        /// </summary>
        private static readonly Regex mScriptTokens = new Regex(@"(?<comment>//[^\n]*|/\*[\s\S]*?\*/)|(?<string>""(?:\\.|[^""\\\n])*""|'(?:\\.|[^'\\\n])*')|(?<keyword>\b(?:var|let|const|function|return|if|else|for|while|do|switch|case|break|continue|new|delete|this|null|undefined|true|false|typeof|instanceof|in|try|catch|finally|throw|class|interface|module|namespace|export|import|public|private|void)\b)", RegexOptions.Compiled);
        private static readonly Regex mStyleTokens = new Regex(@"(?<comment>/\*[\s\S]*?\*/)|(?<string>""[^""\n]*""|'[^'\n]*')", RegexOptions.Compiled);
        private static readonly Regex mMarkupTokens = new Regex(@"(?<comment><!--[\s\S]*?-->)|(?<tag><[^>]*>)", RegexOptions.Compiled);
        /// <summary>
        /// Runs on a single tag's text, so ^ and $ are the tag's own ends. The name with its
        /// opening bracket, the closing &gt; or /&gt;, and &lt;? or ?&gt; count as keywords. A name
        /// followed by = is an attribute, and the lookahead keeps the = itself uncoloured.
        /// </summary>
        private static readonly Regex mTagParts = new Regex(@"(?<keyword>^</?[\w:.\-]+|/?>$|^<\?|\?>$)|(?<attribute>[\w:.\-]+)(?=\s*=)|(?<string>""[^""]*""|'[^']*')", RegexOptions.Compiled);

        private readonly RichEditControl mControl;
        private readonly eResourceType mFileType;
        #endregion

        #region Constructors
        public SyntaxHighlightService(RichEditControl Control, eResourceType FileType)
        {
            mControl = Control;
            mFileType = FileType;
        }
        #endregion

        #region Methods
        public void Execute()
        {
            mControl.Document.ApplySyntaxHighlight(GetTokens(mControl.Document.Text));
        }

        public void ForceExecute()
        {
            Execute();
        }

        /// <summary>
        /// The coloured runs of the text, by the file type.
        /// </summary>
        internal List<SyntaxHighlightToken> GetTokens(string Text)
        {
            List<SyntaxHighlightToken> Tokens = new List<SyntaxHighlightToken>();

            switch (mFileType)
            {
                case eResourceType.Javascript:
                case eResourceType.TypeScript:
                    AddTokens(Tokens, mScriptTokens, Text, 0);
                    break;
                case eResourceType.CSS:
                    AddTokens(Tokens, mStyleTokens, Text, 0);
                    break;
                case eResourceType.HTML:
                case eResourceType.WebPage:
                case eResourceType.XML:
                case eResourceType.XSL:
                case eResourceType.Sitemap:
                    // Text between tags matches neither group and stays plain.
                    foreach (Match MarkupMatch in mMarkupTokens.Matches(Text))
                    {
                        if (MarkupMatch.Groups["comment"].Success)
                            Tokens.Add(CreateToken(MarkupMatch.Index, MarkupMatch.Length, Color.Green));
                        else
                            AddTokens(Tokens, mTagParts, MarkupMatch.Value, MarkupMatch.Index);
                    }
                    break;
            }

            return Tokens;
        }

        private static void AddTokens(List<SyntaxHighlightToken> Tokens, Regex Pattern, string Text, int Offset)
        {
            foreach (Match TokenMatch in Pattern.Matches(Text))
            {
                if (TokenMatch.Groups["comment"].Success)
                    Tokens.Add(CreateToken(Offset + TokenMatch.Index, TokenMatch.Length, Color.Green));
                else if (TokenMatch.Groups["string"].Success)
                    Tokens.Add(CreateToken(Offset + TokenMatch.Index, TokenMatch.Length, Color.Brown));
                else if (TokenMatch.Groups["keyword"].Success)
                    Tokens.Add(CreateToken(Offset + TokenMatch.Index, TokenMatch.Length, Color.Blue));
                else if (TokenMatch.Groups["attribute"].Success)
                    Tokens.Add(CreateToken(Offset + TokenMatch.Index, TokenMatch.Groups["attribute"].Length, Color.Red));
            }
        }

        private static SyntaxHighlightToken CreateToken(int Start, int Length, Color ForeColor)
        {
            return new SyntaxHighlightToken(Start, Length, new SyntaxHighlightProperties() { ForeColor = ForeColor });
        }
        #endregion
    }
}
