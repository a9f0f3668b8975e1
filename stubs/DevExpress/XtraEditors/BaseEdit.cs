// Stand-in for DevExpress.XtraEditors.BaseEdit: an editor holding an EditValue. Setting it raises
// EditValueChanging (which may cancel or change it) and EditValueChanged, so that WinForms data binding on
// "EditValue" follows it; Properties are the editor's repository item, made from its registered editor name.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BaseEdit : BaseControl
    {
        private RepositoryItem mProperties;
        private object mEditValue;
        private EventHandler mEditValueChanged;

        public BaseEdit()
        {
            SetStyle(ControlStyles.Selectable, true);
        }

        public event EventHandler EditValueChanged
        {
            add { mEditValueChanged += value; }
            remove { mEditValueChanged -= value; }
        }

        public event ChangingEventHandler EditValueChanging;

        public event CustomDisplayTextEventHandler CustomDisplayText;

        protected override Size DefaultSize
        {
            get { return new Size(100, 20); }
        }

        /// <summary>
        /// The registered name that makes this editor's Properties.
        /// </summary>
        public virtual string EditorTypeName
        {
            get { return string.Empty; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties
        {
            get
            {
                if (mProperties == null)
                {
                    SetProperties(EditorRegistrationInfo.Default.Editors[EditorTypeName].CreateRepositoryItem());
                }
                return mProperties;
            }
        }

        /// <summary>
        /// Makes Item this editor's settings (a repository item creating its editor hands itself over).
        /// </summary>
        internal void SetProperties(RepositoryItem Item)
        {
            if (mProperties != null)
            {
                mProperties.PropertiesChanged -= Properties_PropertiesChanged;
            }
            mProperties = Item;
            mProperties.OwnerEdit = this;
            mProperties.PropertiesChanged += Properties_PropertiesChanged;
            OnPropertiesChanged();
        }

        private void Properties_PropertiesChanged(object Sender, EventArgs e)
        {
            OnPropertiesChanged();
        }

        [Bindable(true)]
        public virtual object EditValue
        {
            get { return mEditValue; }
            set { ChangeEditValue(value); }
        }

        public BorderStyles BorderStyle { get; set; }

        /// <summary>
        /// The text shown for the EditValue, after CustomDisplayText.
        /// </summary>
        public override string Text
        {
            get { return GetDisplayText(EditValue); }
            set { EditValue = value; }
        }

        /// <summary>
        /// Commits what the user typed and raises validation; false when a Validating handler refuses the value.
        /// </summary>
        public bool DoValidate()
        {
            CommitEditText();
            CancelEventArgs Args = new CancelEventArgs();
            OnValidating(Args);
            if (!Args.Cancel)
            {
                OnValidated(EventArgs.Empty);
            }
            return !Args.Cancel;
        }

        /// <summary>
        /// Stores NewValue after EditValueChanging, raising EditValueChanged; false when it was refused.
        /// </summary>
        protected bool ChangeEditValue(object NewValue)
        {
            if (object.Equals(mEditValue, NewValue))
            {
                return true;
            }
            ChangingEventArgs Args = new ChangingEventArgs(mEditValue, NewValue);
            OnEditValueChanging(Args);
            if (Args.Cancel)
            {
                UpdateDisplay();
                return false;
            }
            mEditValue = Args.NewValue;
            OnEditValueChanged();
            return true;
        }

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            if (EditValueChanging != null)
            {
                EditValueChanging(this, e);
            }
        }

        protected virtual void OnEditValueChanged()
        {
            UpdateDisplay();
            OnTextChanged(EventArgs.Empty);
            RaiseBindable(mEditValueChanged);
        }

        private bool IsBound(Binding Binding)
        {
            foreach (Binding BindingTemp in DataBindings)
            {
                if (BindingTemp == Binding)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Raises a property's changed event, leaving out data bindings no longer in DataBindings (Mono's binding
        /// keeps listening after it is removed, and would write the value into its old data source).
        /// </summary>
        protected void RaiseBindable(EventHandler Handlers)
        {
            if (Handlers == null)
            {
                return;
            }
            foreach (EventHandler HandlerTemp in Handlers.GetInvocationList())
            {
                Binding Stale = HandlerTemp.Target as Binding;
                if (Stale != null && !IsBound(Stale))
                {
                    continue;
                }
                HandlerTemp(this, EventArgs.Empty);
            }
        }

        protected string GetDisplayText(object Value)
        {
            string Text = Properties.GetDisplayText(Value);
            if (CustomDisplayText != null)
            {
                CustomDisplayTextEventArgs Args = new CustomDisplayTextEventArgs(Value, Text);
                CustomDisplayText(this, Args);
                Text = Args.DisplayText;
            }
            return Text ?? string.Empty;
        }

        protected static bool IsNullValue(object Value)
        {
            return Value == null || Value is DBNull;
        }

        /// <summary>
        /// Shows the current value; editors override it to fill their inner controls.
        /// </summary>
        protected virtual void UpdateDisplay()
        {
            Invalidate();
        }

        /// <summary>
        /// Called when a setting in Properties changes.
        /// </summary>
        protected virtual void OnPropertiesChanged()
        {
            UpdateDisplay();
        }

        /// <summary>
        /// Takes text typed but not yet taken as the value.
        /// </summary>
        protected virtual void CommitEditText()
        {
        }

        /// <summary>
        /// Passes the keys and clicks of an inner control on as the editor's own events.
        /// </summary>
        protected void ForwardEvents(Control Inner)
        {
            Inner.KeyDown += (Sender, e) => OnKeyDown(e);
            Inner.KeyUp += (Sender, e) => OnKeyUp(e);
            Inner.KeyPress += (Sender, e) => OnKeyPress(e);
            Inner.Click += (Sender, e) => OnClick(e);
            Inner.DoubleClick += (Sender, e) => OnDoubleClick(e);
            Inner.MouseDown += (Sender, e) => OnMouseDown(Translate(Inner, e));
            Inner.MouseUp += (Sender, e) => OnMouseUp(Translate(Inner, e));
            HookToolTip(Inner);
        }

        private MouseEventArgs Translate(Control Inner, MouseEventArgs e)
        {
            Point Location = PointToClient(Inner.PointToScreen(e.Location));
            return new MouseEventArgs(e.Button, e.Clicks, Location.X, Location.Y, e.Delta);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Control Inner = FocusTarget;
            if (Inner != null && Inner.CanFocus)
            {
                Inner.Focus();
            }
        }

        /// <summary>
        /// The height a layout gives the editor: its natural height for a one-line editor with AutoHeight, or -1
        /// to fill its layout cell.
        /// </summary>
        internal virtual int LayoutHeight
        {
            get { return -1; }
        }

        /// <summary>
        /// The inner control that takes the focus given to the editor.
        /// </summary>
        protected virtual Control FocusTarget
        {
            get { return null; }
        }
    }
}
