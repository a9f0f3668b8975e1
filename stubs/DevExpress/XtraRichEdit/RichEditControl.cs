// Stand-in for DevExpress.XtraRichEdit.RichEditControl: shows and returns its Document's text in a RichTextBox,
// with the document's font and tab stops, the active view's padding and zoom, read-only mode, and services (a
// registered ISyntaxHighlightService runs after each load).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Services;

namespace DevExpress.XtraRichEdit
{
    public class RichEditControl : Control
    {
        private readonly RichTextBox mTextBox;
        private readonly Dictionary<Type, object> mServices = new Dictionary<Type, object>();
        private RichEditViewType mActiveViewType = RichEditViewType.PrintLayout;

        public RichEditControl()
        {
            mTextBox = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, WordWrap = false, HideSelection = false };
            Controls.Add(mTextBox);
            Appearance = new RichEditAppearance();
            Appearance.Text.Changed += (Sender, e) => ApplyDocumentFormat();
            Options = new RichEditControlOptions(() => mTextBox.DetectUrls = Options.AutoCorrect.DetectUrls);
            Views = new RichEditViews(OnViewChanged);
            Document = new Document(this);
        }

        /// <summary>
        /// Docks the inner controls once the control exists (Mono lays out a plain Control's docked children only
        /// when asked).
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PerformLayout();
        }

        public event EventHandler InitializeDocument;

        public event EventHandler ZoomChanged;

        public Document Document { get; private set; }

        public RichEditAppearance Appearance { get; private set; }

        public RichEditControlOptions Options { get; private set; }

        public RichEditViews Views { get; private set; }

        internal RichTextBox TextBox
        {
            get { return mTextBox; }
        }

        public RichEditViewType ActiveViewType
        {
            get { return mActiveViewType; }
            set
            {
                mActiveViewType = value;
                OnViewChanged(ActiveView);
            }
        }

        private RichEditView ActiveView
        {
            get
            {
                switch (mActiveViewType)
                {
                    case RichEditViewType.Simple:
                        return Views.SimpleView;
                    case RichEditViewType.Draft:
                        return Views.DraftView;
                    default:
                        return Views.PrintLayoutView;
                }
            }
        }

        public bool ReadOnly
        {
            get { return mTextBox.ReadOnly; }
            set { mTextBox.ReadOnly = value; }
        }

        public override string Text
        {
            get { return mTextBox.Text; }
            set { Document.Text = value; }
        }

        public void AddService(Type ServiceType, object ServiceInstance)
        {
            mServices[ServiceType] = ServiceInstance;
        }

        public void RemoveService(Type ServiceType)
        {
            mServices.Remove(ServiceType);
        }

        public T GetService<T>() where T : class
        {
            object Service;
            return mServices.TryGetValue(typeof(T), out Service) ? Service as T : null;
        }

        /// <summary>
        /// The size of one line of Text in the given character properties, in pixels.
        /// </summary>
        public SizeF MeasureSingleLineString(string Text, CharacterProperties Properties)
        {
            using (Font Font = CreateFont(Properties))
            {
                return TextRenderer.MeasureText(Text ?? string.Empty, Font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding | TextFormatFlags.SingleLine);
            }
        }

        internal void SetDocumentText(string Text, bool IsNewDocument)
        {
            if (IsNewDocument && InitializeDocument != null)
            {
                InitializeDocument(this, EventArgs.Empty);
            }
            mTextBox.Text = Text.Replace("\r\n", "\n");
            ApplyDocumentFormat();
            RunSyntaxHighlight();
        }

        internal void SetDocumentRtf(string Rtf)
        {
            if (InitializeDocument != null)
            {
                InitializeDocument(this, EventArgs.Empty);
            }
            mTextBox.Rtf = Rtf;
            RunSyntaxHighlight();
        }

        private void RunSyntaxHighlight()
        {
            ISyntaxHighlightService Highlighter = GetService<ISyntaxHighlightService>();
            if (Highlighter != null)
            {
                // The service runs only here, after a load or a set of Text, not as the text is
                // edited, unlike DevExpress, which runs it again as the document changes.
                Highlighter.Execute();
            }
        }

        internal void ApplyColors(List<SyntaxHighlightToken> Tokens)
        {
            int Start = mTextBox.SelectionStart;
            int Length = mTextBox.SelectionLength;
            mTextBox.SelectAll();
            mTextBox.SelectionColor = mTextBox.ForeColor;
            foreach (SyntaxHighlightToken Token in Tokens)
            {
                if (Token.Properties != null && Token.Properties.ForeColor.HasValue && Token.Start >= 0 && Token.Start + Token.Length <= mTextBox.TextLength)
                {
                    mTextBox.Select(Token.Start, Token.Length);
                    mTextBox.SelectionColor = Token.Properties.ForeColor.Value;
                }
            }
            mTextBox.Select(Start, Length);
        }

        /// <summary>
        /// Gives the text box the document's font and tab stops.
        /// </summary>
        internal void ApplyDocumentFormat()
        {
            Font Font = CreateFont(Document.DefaultCharacterProperties);
            if (!Font.Equals(mTextBox.Font))
            {
                mTextBox.Font = Font;
            }
            if (Document.Tabs.Count > 0)
            {
                int Start = mTextBox.SelectionStart;
                int Length = mTextBox.SelectionLength;
                mTextBox.SelectAll();
                mTextBox.SelectionTabs = Document.Tabs.ConvertAll(PositionTemp => (int)Math.Round(PositionTemp)).ToArray();
                mTextBox.Select(Start, Length);
            }
        }

        private Font CreateFont(CharacterProperties Properties)
        {
            Font Basic = Appearance.Text.Options.UseFont ? Appearance.Text.Font : Font;
            string Name = Properties != null && !string.IsNullOrEmpty(Properties.FontName) ? Properties.FontName : Basic.Name;
            float Size = Properties != null && Properties.FontSize.HasValue ? Properties.FontSize.Value : Basic.Size;
            return new Font(Name, Size);
        }

        private void OnViewChanged(RichEditView View)
        {
            if (View != ActiveView)
            {
                return;
            }
            Padding = View.Padding;
            if (Math.Abs(mTextBox.ZoomFactor - View.ZoomFactor) > 0.001f && View.ZoomFactor > 0)
            {
                mTextBox.ZoomFactor = View.ZoomFactor;
                if (ZoomChanged != null)
                {
                    ZoomChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
