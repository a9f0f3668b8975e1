// Stand-in for the DevExpress.XtraEditors.Controls event arguments and handlers of editors: button presses,
// value changing, display text, values for lookup columns missing from the data, and popup closing.
using System;
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton Button)
        {
            this.Button = Button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object OldValue, object NewValue)
        {
            this.OldValue = OldValue;
            this.NewValue = NewValue;
        }

        public object OldValue { get; private set; }

        public object NewValue { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object Value, string DisplayText)
        {
            this.Value = Value;
            this.DisplayText = DisplayText;
        }

        public object Value { get; private set; }

        public string DisplayText { get; set; }
    }

    public delegate void GetNotInListValueEventHandler(object sender, GetNotInListValueEventArgs e);

    /// <summary>
    /// Asks for the value of a lookup column whose field the data source's rows do not have.
    /// </summary>
    public class GetNotInListValueEventArgs : EventArgs
    {
        public GetNotInListValueEventArgs(string FieldName, int RecordIndex)
        {
            this.FieldName = FieldName;
            this.RecordIndex = RecordIndex;
        }

        public string FieldName { get; private set; }

        public int RecordIndex { get; private set; }

        public object Value { get; set; }
    }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    public class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(PopupCloseMode CloseMode)
        {
            this.CloseMode = CloseMode;
        }

        public PopupCloseMode CloseMode { get; private set; }
    }
}
