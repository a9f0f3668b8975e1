// Stand-in for the DevExpress.XtraRichEdit options, views and enumerations a rich edit control is set up with:
// capabilities, ruler, auto-correct, mail merge, and the simple, draft and print-layout views (padding, zoom, line
// numbers).
using System;
using System.Windows.Forms;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentCapability
    {
        Default,
        Disabled,
        Enabled,
        Hidden
    }

    public enum RichEditRulerVisibility
    {
        Auto,
        Visible,
        Hidden
    }

    public enum RichEditViewType
    {
        Simple,
        Draft,
        PrintLayout
    }

    public enum DocumentFormat
    {
        Undefined,
        PlainText,
        Rtf
    }

    public class AutoCorrectOptions
    {
        private readonly Action mChanged;
        private bool mDetectUrls = true;

        internal AutoCorrectOptions(Action Changed)
        {
            mChanged = Changed;
            ReplaceTextAsYouType = true;
        }

        public bool DetectUrls
        {
            get { return mDetectUrls; }
            set { mDetectUrls = value; mChanged(); }
        }

        /// <summary>
        /// ReplaceTextAsYouType, like the document capability, ruler and mail merge options, is
        /// only stored; of all these options only DetectUrls reaches the text box.
        /// </summary>
        public bool ReplaceTextAsYouType { get; set; }
    }

    public class NumberingOptions
    {
        public DocumentCapability Bulleted { get; set; }

        public DocumentCapability MultiLevel { get; set; }

        public DocumentCapability Simple { get; set; }
    }

    public class DocumentCapabilitiesOptions
    {
        public DocumentCapabilitiesOptions()
        {
            Numbering = new NumberingOptions();
        }

        public DocumentCapability Bookmarks { get; set; }

        public DocumentCapability CharacterStyle { get; set; }

        public DocumentCapability HeadersFooters { get; set; }

        public DocumentCapability Hyperlinks { get; set; }

        public DocumentCapability InlinePictures { get; set; }

        public NumberingOptions Numbering { get; private set; }

        public DocumentCapability ParagraphFormatting { get; set; }

        public DocumentCapability ParagraphStyle { get; set; }

        public DocumentCapability Paragraphs { get; set; }

        public DocumentCapability Sections { get; set; }

        public DocumentCapability TableStyle { get; set; }

        public DocumentCapability Tables { get; set; }
    }

    public class HorizontalRulerOptions
    {
        public RichEditRulerVisibility Visibility { get; set; }
    }

    public class MailMergeOptions
    {
        public MailMergeOptions()
        {
            KeepLastParagraph = true;
        }

        public bool KeepLastParagraph { get; set; }
    }

    public class RichEditControlOptions
    {
        internal RichEditControlOptions(Action Changed)
        {
            AutoCorrect = new AutoCorrectOptions(Changed);
            DocumentCapabilities = new DocumentCapabilitiesOptions();
            HorizontalRuler = new HorizontalRulerOptions();
            MailMerge = new MailMergeOptions();
        }

        public AutoCorrectOptions AutoCorrect { get; private set; }

        public DocumentCapabilitiesOptions DocumentCapabilities { get; private set; }

        public HorizontalRulerOptions HorizontalRuler { get; private set; }

        public MailMergeOptions MailMerge { get; private set; }
    }

    /// <summary>
    /// A view of the document: the room left around the text (Padding), its zoom and whether line numbers show.
    /// </summary>
    public class RichEditView
    {
        private readonly Action<RichEditView> mChanged;
        private Padding mPadding;
        private float mZoomFactor = 1f;

        internal RichEditView(RichEditViewType Type, Action<RichEditView> Changed)
        {
            this.Type = Type;
            mChanged = Changed;
        }

        internal RichEditViewType Type { get; private set; }

        /// <summary>
        /// AllowDisplayLineNumbers is only stored: this stub never draws line numbers.
        /// </summary>
        public bool AllowDisplayLineNumbers { get; set; }

        public Padding Padding
        {
            get { return mPadding; }
            set { mPadding = value; mChanged(this); }
        }

        public float ZoomFactor
        {
            get { return mZoomFactor; }
            set { mZoomFactor = value; mChanged(this); }
        }
    }

    public class SimpleView : RichEditView
    {
        internal SimpleView(Action<RichEditView> Changed) : base(RichEditViewType.Simple, Changed)
        {
        }
    }

    public class DraftView : RichEditView
    {
        internal DraftView(Action<RichEditView> Changed) : base(RichEditViewType.Draft, Changed)
        {
        }
    }

    public class PrintLayoutView : RichEditView
    {
        internal PrintLayoutView(Action<RichEditView> Changed) : base(RichEditViewType.PrintLayout, Changed)
        {
        }
    }

    public class RichEditViews
    {
        internal RichEditViews(Action<RichEditView> Changed)
        {
            SimpleView = new SimpleView(Changed);
            DraftView = new DraftView(Changed);
            PrintLayoutView = new PrintLayoutView(Changed);
        }

        public SimpleView SimpleView { get; private set; }

        public DraftView DraftView { get; private set; }

        public PrintLayoutView PrintLayoutView { get; private set; }
    }

    public class RichEditAppearance
    {
        public RichEditAppearance()
        {
            Text = new DevExpress.Utils.AppearanceObject();
        }

        public DevExpress.Utils.AppearanceObject Text { get; private set; }
    }
}

namespace DevExpress.XtraRichEdit.Services
{
    /// <summary>
    /// Colours a rich edit control's text; the control runs Execute after each document is loaded or its text set.
    /// </summary>
    public interface ISyntaxHighlightService
    {
        void Execute();

        void ForceExecute();
    }
}
