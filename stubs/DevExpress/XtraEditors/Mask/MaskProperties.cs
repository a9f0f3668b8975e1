// Stand-in for DevExpress.XtraEditors.Mask.MaskProperties and MaskType: the input mask of a text editor. A RegEx
// mask is honoured as the user types: text that can no longer become a match is refused.
using System;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType
    {
        None,
        Numeric,
        DateTime,
        RegEx
    }

    public class MaskProperties
    {
        private string mEditMask = string.Empty;
        private MaskType mMaskType = MaskType.None;
        private RegExMaskMatcher mMatcher;

        public event EventHandler Changed;

        public string EditMask
        {
            get { return mEditMask; }
            set
            {
                mEditMask = value ?? string.Empty;
                mMatcher = null;
                OnChanged();
            }
        }

        public MaskType MaskType
        {
            get { return mMaskType; }
            set
            {
                mMaskType = value;
                OnChanged();
            }
        }

        public bool UseMaskAsDisplayFormat { get; set; }

        /// <summary>
        /// True when Text may stand in the editor: there is no RegEx mask, Text is empty, or Text is a match or the
        /// start of one.
        /// </summary>
        public bool IsAcceptable(string Text)
        {
            if (mMaskType != MaskType.RegEx || string.IsNullOrEmpty(mEditMask) || string.IsNullOrEmpty(Text))
            {
                return true;
            }
            if (mMatcher == null)
            {
                mMatcher = new RegExMaskMatcher(mEditMask);
            }
            return mMatcher.IsPrefix(Text);
        }

        /// <summary>
        /// True when Text is a whole match of a RegEx mask (or there is no RegEx mask).
        /// </summary>
        public bool IsComplete(string Text)
        {
            if (mMaskType != MaskType.RegEx || string.IsNullOrEmpty(mEditMask))
            {
                return true;
            }
            if (mMatcher == null)
            {
                mMatcher = new RegExMaskMatcher(mEditMask);
            }
            return mMatcher.IsMatch(Text ?? string.Empty);
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }
}
