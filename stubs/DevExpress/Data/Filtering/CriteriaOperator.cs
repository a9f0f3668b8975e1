// Stand-in for DevExpress.Data.Filtering's criteria (CriteriaOperator, BinaryOperator, GroupOperator,
// GroupOperatorType): an equality test on a property path ("GlobalSolution.OrganizationURL") and a group of
// tests that must all hold, evaluated against the objects themselves.
using System;
using System.Linq;
using System.Reflection;
using DevExpress.Xpo;

namespace DevExpress.Data.Filtering
{
    public abstract class CriteriaOperator
    {
        /// <summary>
        /// Whether the object meets the criteria.
        /// </summary>
        internal abstract bool Fit(object Target);
    }

    /// <summary>
    /// The property at the end of the path equals the value; persistent objects are equal when they are the
    /// same record, whichever session holds them.
    /// </summary>
    public class BinaryOperator : CriteriaOperator
    {
        private readonly string mPropertyName;
        private readonly object mValue;

        public BinaryOperator(string PropertyName, object Value)
        {
            mPropertyName = PropertyName;
            mValue = Value;
        }

        internal override bool Fit(object Target)
        {
            object Value = Target;
            foreach (string Name in mPropertyName.Split('.'))
            {
                if (Value == null)
                {
                    break;
                }
                BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                PropertyInfo Property = Value.GetType().GetProperty(Name, Flags);
                Value = Property != null ? Property.GetValue(Value, null) : Value.GetType().GetField(Name, Flags).GetValue(Value);
            }
            XPBaseObject Left = Value as XPBaseObject;
            XPBaseObject Right = mValue as XPBaseObject;
            if (Left != null && Right != null)
            {
                return Left.GetType() == Right.GetType() && Equals(Left.ClassInfo.KeyMember.GetValue(Left), Right.ClassInfo.KeyMember.GetValue(Right));
            }
            return Equals(Value, mValue);
        }
    }

    public enum GroupOperatorType
    {
        And
    }

    public class GroupOperator : CriteriaOperator
    {
        private readonly CriteriaOperator[] mOperands;

        public GroupOperator(params CriteriaOperator[] Operands) : this(GroupOperatorType.And, Operands)
        {
        }

        public GroupOperator(GroupOperatorType OperatorType, params CriteriaOperator[] Operands)
        {
            mOperands = Operands;
        }

        internal override bool Fit(object Target)
        {
            return mOperands.All(Operand => Operand == null || Operand.Fit(Target));
        }
    }
}
