// Stand-in for DevExpress.XtraEditors.DXErrorProvider: validation rules set on editors. Validate() checks every
// rule (and each editor checks its own when left, in ValidationMode.Auto), marking failing editors with the rule's
// ErrorText through a WinForms ErrorProvider.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ValidationMode
    {
        Default,
        Auto,
        Manual
    }

    /// <summary>
    /// Only these three operators exist in this stub; DevExpress's ConditionOperator also has
    /// comparisons such as Equals and Between, checked against the rule's Value1 and Value2.
    /// </summary>
    public enum ConditionOperator
    {
        None,
        IsNotBlank,
        IsBlank
    }

    public abstract class ValidationRule
    {
        public string ErrorText { get; set; }

        public abstract bool Validate(Control Control, object Value);
    }

    public class ConditionValidationRule : ValidationRule
    {
        public ConditionOperator ConditionOperator { get; set; }

        public override bool Validate(Control Control, object Value)
        {
            bool IsBlank = Value == null || Value is DBNull || Convert.ToString(Value).Trim().Length == 0;
            switch (ConditionOperator)
            {
                case ConditionOperator.IsNotBlank:
                    return !IsBlank;
                case ConditionOperator.IsBlank:
                    return IsBlank;
                default:
                    return true;
            }
        }
    }

    public class DXValidationProvider : Component, ISupportInitialize
    {
        private readonly Dictionary<Control, ValidationRule> mRules = new Dictionary<Control, ValidationRule>();
        private readonly ErrorProvider mErrorProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };

        public DXValidationProvider()
        {
            ValidateHiddenControls = true;
        }

        public DXValidationProvider(IContainer Container) : this()
        {
            if (Container != null)
            {
                Container.Add(this);
            }
        }

        public bool ValidateHiddenControls { get; set; }

        public ValidationMode ValidationMode { get; set; }

        public void SetValidationRule(Control Control, ValidationRule Rule)
        {
            if (Rule == null)
            {
                mRules.Remove(Control);
                Control.Validating -= Control_Validating;
                return;
            }
            mRules[Control] = Rule;
            Control.Validating -= Control_Validating;
            Control.Validating += Control_Validating;
        }

        /// <summary>
        /// Checks every rule; true when all pass.
        /// </summary>
        public bool Validate()
        {
            bool AllValid = true;
            foreach (Control ControlTemp in mRules.Keys)
            {
                if (!ValidateHiddenControls && !ControlTemp.Visible)
                {
                    continue;
                }
                AllValid &= Validate(ControlTemp);
            }
            return AllValid;
        }

        public bool Validate(Control Control)
        {
            ValidationRule Rule;
            if (!mRules.TryGetValue(Control, out Rule))
            {
                return true;
            }
            BaseEdit Edit = Control as BaseEdit;
            bool IsValid = Rule.Validate(Control, Edit != null ? Edit.EditValue : Control.Text);
            mErrorProvider.SetError(Control, IsValid ? string.Empty : Rule.ErrorText);
            return IsValid;
        }

        private void Control_Validating(object Sender, CancelEventArgs e)
        {
            if (ValidationMode == ValidationMode.Auto)
            {
                Validate((Control)Sender);
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        protected override void Dispose(bool Disposing)
        {
            if (Disposing)
            {
                mErrorProvider.Dispose();
            }
            base.Dispose(Disposing);
        }
    }
}
