// Stand-in for DevExpress.XtraRichEdit.API.Native: the Document of a rich edit control (its text, loading from a
// stream, default character font, character styles, sections with page width and line numbering, paragraph tab
// stops, syntax colouring), applied to the control's text box.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

namespace DevExpress.XtraRichEdit.API.Native
{
    public enum LineNumberingRestart
    {
        NewPage,
        NewSection,
        Continuous
    }

    public class CharacterProperties
    {
        internal CharacterProperties(Action Changed)
        {
            mChanged = Changed;
        }

        private readonly Action mChanged;
        private string mFontName;
        private float? mFontSize;

        public string FontName
        {
            get { return mFontName; }
            set { mFontName = value; mChanged(); }
        }

        public float? FontSize
        {
            get { return mFontSize; }
            set { mFontSize = value; mChanged(); }
        }
    }

    public class CharacterStyle
    {
        internal CharacterStyle(string Name)
        {
            this.Name = Name;
        }

        public string Name { get; private set; }

        public Color? ForeColor { get; set; }
    }

    public class CharacterStyleCollection
    {
        private readonly Dictionary<string, CharacterStyle> mStyles = new Dictionary<string, CharacterStyle>();

        /// <summary>
        /// The style of that name (made when first asked for).
        /// </summary>
        public CharacterStyle this[string Name]
        {
            get
            {
                CharacterStyle Style;
                // An unknown name makes and stores a new style here, unlike DevExpress, which
                // gives null for a name not in the collection.
                if (!mStyles.TryGetValue(Name, out Style))
                {
                    Style = new CharacterStyle(Name);
                    mStyles[Name] = Style;
                }
                return Style;
            }
        }
    }

    public class SectionPage
    {
        public float Width { get; set; }
    }

    public class SectionLineNumbering
    {
        public int CountBy { get; set; }

        public int Start { get; set; }

        public float Distance { get; set; }

        public LineNumberingRestart RestartType { get; set; }
    }

    public class Section
    {
        internal Section()
        {
            Page = new SectionPage();
            LineNumbering = new SectionLineNumbering();
        }

        public SectionPage Page { get; private set; }

        public SectionLineNumbering LineNumbering { get; private set; }
    }

    public class SectionCollection : IEnumerable<Section>
    {
        /// <summary>
        /// There is always exactly one section and none can be added; its page width and line
        /// numbering are only stored and never reach the text box.
        /// </summary>
        private readonly List<Section> mSections = new List<Section> { new Section() };

        public int Count
        {
            get { return mSections.Count; }
        }

        public Section this[int Index]
        {
            get { return mSections[Index]; }
        }

        public IEnumerator<Section> GetEnumerator()
        {
            return mSections.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class SyntaxHighlightProperties
    {
        public Color? ForeColor { get; set; }
    }

    /// <summary>
    /// A run of the document's text (Start and Length count characters of Document.Text) and its colours.
    /// </summary>
    public class SyntaxHighlightToken
    {
        public SyntaxHighlightToken(int Start, int Length, SyntaxHighlightProperties Properties)
        {
            this.Start = Start;
            this.Length = Length;
            this.Properties = Properties;
        }

        public int Start { get; private set; }

        public int Length { get; private set; }

        public SyntaxHighlightProperties Properties { get; private set; }
    }

    public class TabInfo
    {
        /// <summary>
        /// The tab stop's distance from the text's left edge, in the units MeasureSingleLineString gives (pixels).
        /// </summary>
        public float Position { get; set; }
    }

    public class TabInfoCollection : List<TabInfo>
    {
    }

    public class Paragraph
    {
        private readonly Document mDocument;

        internal Paragraph(Document Document)
        {
            mDocument = Document;
        }

        /// <summary>
        /// OnlyOwnTabs is ignored: the list always holds the document-wide tab stops, which every
        /// paragraph here shares.
        /// </summary>
        public TabInfoCollection BeginUpdateTabs(bool OnlyOwnTabs)
        {
            TabInfoCollection Tabs = new TabInfoCollection();
            Tabs.AddRange(mDocument.Tabs.Select(PositionTemp => new TabInfo { Position = PositionTemp }));
            return Tabs;
        }

        /// <summary>
        /// Applies the tab stops to the text.
        /// </summary>
        public void EndUpdateTabs(TabInfoCollection Tabs)
        {
            mDocument.SetTabs(Tabs.Select(TabTemp => TabTemp.Position).OrderBy(PositionTemp => PositionTemp).ToList());
        }
    }

    public class ParagraphCollection
    {
        private readonly Document mDocument;

        internal ParagraphCollection(Document Document)
        {
            mDocument = Document;
        }

        public int Count
        {
            get { return Math.Max(1, mDocument.Text.Split('\n').Length); }
        }

        public Paragraph this[int Index]
        {
            // Index is ignored and not checked: every index gives a paragraph whose tabs apply to
            // the whole text, unlike DevExpress, where each index names one paragraph of the
            // document.
            get { return new Paragraph(mDocument); }
        }
    }

    /// <summary>
    /// The document shown by a RichEditControl.
    /// </summary>
    public class Document
    {
        private readonly RichEditControl mOwner;
        private int mUpdateCount;

        internal Document(RichEditControl Owner)
        {
            mOwner = Owner;
            DefaultCharacterProperties = new CharacterProperties(Changed);
            CharacterStyles = new CharacterStyleCollection();
            Sections = new SectionCollection();
            Paragraphs = new ParagraphCollection(this);
            Tabs = new List<float>();
        }

        public CharacterProperties DefaultCharacterProperties { get; private set; }

        public CharacterStyleCollection CharacterStyles { get; private set; }

        public SectionCollection Sections { get; private set; }

        public ParagraphCollection Paragraphs { get; private set; }

        internal List<float> Tabs { get; private set; }

        public string Text
        {
            get { return mOwner.TextBox.Text; }
            set { mOwner.SetDocumentText(value ?? string.Empty, false); }
        }

        /// <summary>
        /// Replaces the document with a stream's text (as a new document, raising InitializeDocument).
        /// </summary>
        public void LoadDocument(Stream Stream, DocumentFormat Format)
        {
            StreamReader Reader = new StreamReader(Stream, Encoding.UTF8, true);
            string Content = Reader.ReadToEnd();
            if (Format == DocumentFormat.Rtf)
            {
                mOwner.SetDocumentRtf(Content);
                return;
            }
            mOwner.SetDocumentText(Content, true);
        }

        /// <summary>
        /// Colours the text: each token's run takes its colour, the rest the control's text colour.
        /// </summary>
        public void ApplySyntaxHighlight(List<SyntaxHighlightToken> Tokens)
        {
            mOwner.ApplyColors(Tokens);
        }

        public void BeginUpdate()
        {
            mUpdateCount++;
        }

        public void EndUpdate()
        {
            if (mUpdateCount > 0)
            {
                mUpdateCount--;
            }
            Changed();
        }

        internal void SetTabs(List<float> Positions)
        {
            Tabs.Clear();
            Tabs.AddRange(Positions);
            Changed();
        }

        private void Changed()
        {
            if (mUpdateCount == 0)
            {
                mOwner.ApplyDocumentFormat();
            }
        }
    }
}
