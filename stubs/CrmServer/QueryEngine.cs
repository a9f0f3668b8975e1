// Stand-in for the CRM server: evaluates RetrieveMultiple queries against the in-memory records.
// QueryExpression (column sets, conditions, nested filters, link entities with their own
// criteria and columns, orders, paging, top, distinct) and FetchXML, which is read into a
// QueryExpression first (as FetchXmlToQueryExpression also answers).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;

namespace CrmServer
{
    internal sealed class QueryEngine
    {
        private readonly CrmState mState;
        private readonly bool mUnpublished;
        private readonly Dictionary<string, EntityDefinition> mAliases = new Dictionary<string, EntityDefinition>();
        private int mLinkCount;

        /// <summary>
        /// One joined row: the values of the main record (alias "") and of each linked record.
        /// </summary>
        private sealed class Row
        {
            public readonly Dictionary<string, Dictionary<string, object>> Parts = new Dictionary<string, Dictionary<string, object>>();

            public Row Merge(Row Other)
            {
                Row Result = new Row();
                foreach (var Part in Parts.Concat(Other.Parts))
                {
                    Result.Parts[Part.Key] = Part.Value;
                }

                return Result;
            }
        }

        public QueryEngine(CrmState State, bool Unpublished)
        {
            mState = State;
            mUnpublished = Unpublished;
        }

        public EntityCollection Run(QueryBase Query)
        {
            if (Query is FetchExpression)
            {
                return Run(FetchXml.ToQueryExpression(((FetchExpression)Query).Query));
            }

            if (Query is QueryByAttribute)
            {
                QueryByAttribute ByAttribute = (QueryByAttribute)Query;
                QueryExpression Converted = new QueryExpression(ByAttribute.EntityName) { ColumnSet = ByAttribute.ColumnSet, PageInfo = ByAttribute.PageInfo, TopCount = ByAttribute.TopCount };
                for (int Index = 0; Index < ByAttribute.Attributes.Count; Index++)
                {
                    Converted.Criteria.AddCondition(ByAttribute.Attributes[Index], ConditionOperator.Equal, ByAttribute.Values[Index]);
                }

                Converted.Orders.AddRange(ByAttribute.Orders);
                return Run(Converted);
            }

            return Run((QueryExpression)Query);
        }

        private EntityCollection Run(QueryExpression Query)
        {
            EntityDefinition Definition = mState.Entity(Query.EntityName);
            mAliases[""] = Definition;
            CheckColumns(Definition, Query.ColumnSet);

            List<Row> Rows = Definition.Records.Values.Select(Record => MakeRow("", Record)).ToList();
            foreach (LinkEntity Link in Query.LinkEntities)
            {
                Rows = Join(Rows, "", Link);
            }

            Rows = Rows.Where(RowTemp => Matches(Query.Criteria, RowTemp, "")).ToList();

            IOrderedEnumerable<Row> Ordered = null;
            foreach (OrderExpression Order in Query.Orders)
            {
                Definition.RequireAttribute(Order.AttributeName);
                Func<Row, object> Key = RowTemp => Normalize(Value(RowTemp, "", Order.AttributeName));
                bool Descending = Order.OrderType == OrderType.Descending;
                Ordered = Ordered == null
                    ? (Descending ? Rows.OrderByDescending(Key, ValueComparer.Instance) : Rows.OrderBy(Key, ValueComparer.Instance))
                    : (Descending ? Ordered.ThenByDescending(Key, ValueComparer.Instance) : Ordered.ThenBy(Key, ValueComparer.Instance));
            }

            List<Entity> Entities = (Ordered ?? (IEnumerable<Row>)Rows).Select(RowTemp => ToEntity(Definition, Query, RowTemp)).ToList();
            if (Query.Distinct)
            {
                Entities = Entities.GroupBy(EntityTemp => string.Join("|", EntityTemp.Attributes.OrderBy(Pair => Pair.Key).Select(Pair => Pair.Key + "=" + Convert.ToString(Normalize(Pair.Value), CultureInfo.InvariantCulture)))).Select(Group => Group.First()).ToList();
            }

            EntityCollection Result = new EntityCollection { EntityName = Query.EntityName };
            int Total = Entities.Count;
            if (Query.TopCount.HasValue)
            {
                Entities = Entities.Take(Query.TopCount.Value).ToList();
            }
            else if (Query.PageInfo != null && Query.PageInfo.Count > 0)
            {
                int Page = Math.Max(1, Query.PageInfo.PageNumber);
                Result.MoreRecords = Total > Page * Query.PageInfo.Count;
                Entities = Entities.Skip((Page - 1) * Query.PageInfo.Count).Take(Query.PageInfo.Count).ToList();
                // The cookie here carries only the page number, and a cookie sent back in PageInfo
                // is never read, since paging goes by PageNumber alone; CRM's cookie instead
                // records the first and last records of the page.
                Result.PagingCookie = Result.MoreRecords ? "<cookie page=\"" + Page + "\" />" : null;
            }

            if (Query.PageInfo != null && Query.PageInfo.ReturnTotalRecordCount)
            {
                // This stub counts every matching record, whereas CRM stops counting at 5000 and
                // then sets TotalRecordCountLimitExceeded.
                Result.TotalRecordCount = Total;
            }

            Result.Entities.AddRange(Entities);
            return Result;
        }

        private Row MakeRow(string Alias, StoredRecord Record)
        {
            Row Result = new Row();
            Result.Parts[Alias] = Record.Layer(mUnpublished);
            return Result;
        }

        /// <summary>
        /// Joins the rows to the records of the link entity, whose own criteria and nested links
        /// apply first. An outer link keeps a row that has no match.
        /// </summary>
        private List<Row> Join(List<Row> Rows, string ParentAlias, LinkEntity Link)
        {
            EntityDefinition Parent = mAliases[ParentAlias];
            EntityDefinition Linked = mState.Entity(Link.LinkToEntityName);
            Parent.RequireAttribute(Link.LinkFromAttributeName);
            Linked.RequireAttribute(Link.LinkToAttributeName);
            CheckColumns(Linked, Link.Columns);

            string Alias = Link.EntityAlias ?? Link.LinkToEntityName + (++mLinkCount);
            mAliases[Alias] = Linked;
            List<Row> LinkedRows = Linked.Records.Values.Select(Record => MakeRow(Alias, Record)).ToList();
            foreach (LinkEntity Nested in Link.LinkEntities)
            {
                LinkedRows = Join(LinkedRows, Alias, Nested);
            }

            LinkedRows = LinkedRows.Where(RowTemp => Matches(Link.LinkCriteria, RowTemp, Alias)).ToList();

            List<Row> Result = new List<Row>();
            foreach (Row RowTemp in Rows)
            {
                object Key = Normalize(Value(RowTemp, ParentAlias, Link.LinkFromAttributeName));
                List<Row> Found = Key == null ? new List<Row>() : LinkedRows.Where(LinkedTemp => ValueComparer.Instance.Compare(Key, Normalize(Value(LinkedTemp, Alias, Link.LinkToAttributeName))) == 0).ToList();
                if (Found.Count == 0 && Link.JoinOperator == JoinOperator.LeftOuter)
                {
                    Row Outer = RowTemp.Merge(new Row());
                    Outer.Parts[Alias] = null;
                    Result.Add(Outer);
                }

                Result.AddRange(Found.Select(LinkedTemp => RowTemp.Merge(LinkedTemp)));
            }

            Link.EntityAlias = Alias;
            return Result;
        }

        private Entity ToEntity(EntityDefinition Definition, QueryExpression Query, Row RowTemp)
        {
            Entity Result = Records.ToEntity(mState, Definition, RowTemp.Parts[""], Query.ColumnSet);
            AddLinkColumns(Result, Query.LinkEntities, RowTemp);
            return Result;
        }

        private void AddLinkColumns(Entity Result, IEnumerable<LinkEntity> Links, Row RowTemp)
        {
            foreach (LinkEntity Link in Links)
            {
                Dictionary<string, object> Values = RowTemp.Parts[Link.EntityAlias];
                if (Values != null && Link.Columns != null)
                {
                    Entity Linked = Records.ToEntity(mState, mAliases[Link.EntityAlias], Values, Link.Columns);
                    foreach (var Pair in Linked.Attributes)
                    {
                        Result[Link.EntityAlias + "." + Pair.Key] = new AliasedValue(Link.LinkToEntityName, Pair.Key, Pair.Value);
                    }
                }

                AddLinkColumns(Result, Link.LinkEntities, RowTemp);
            }
        }

        private static void CheckColumns(EntityDefinition Definition, ColumnSet Columns)
        {
            if (Columns != null && !Columns.AllColumns)
            {
                foreach (string Column in Columns.Columns)
                {
                    Definition.RequireAttribute(Column);
                }
            }
        }

        private static object Value(Row RowTemp, string Alias, string AttributeName)
        {
            Dictionary<string, object> Values;
            object Result;
            if (RowTemp.Parts.TryGetValue(Alias, out Values) && Values != null && Values.TryGetValue(AttributeName, out Result))
            {
                return Result;
            }

            return null;
        }

        #region Conditions

        private bool Matches(FilterExpression Filter, Row RowTemp, string DefaultAlias)
        {
            if (Filter == null)
            {
                return true;
            }

            IEnumerable<bool> Results = Filter.Conditions.Select(Condition => Matches(Condition, RowTemp, DefaultAlias))
                .Concat(Filter.Filters.Select(Child => Matches(Child, RowTemp, DefaultAlias)));
            return Filter.FilterOperator == LogicalOperator.Or ? (Filter.Conditions.Count + Filter.Filters.Count == 0 || Results.ToList().Any(ResultTemp => ResultTemp)) : Results.ToList().All(ResultTemp => ResultTemp);
        }

        private bool Matches(ConditionExpression Condition, Row RowTemp, string DefaultAlias)
        {
            string Alias = Condition.EntityName ?? DefaultAlias;
            EntityDefinition Definition;
            if (!mAliases.TryGetValue(Alias, out Definition))
            {
                throw Support.Fault(ErrorCodes.InvalidArgument, "No link entity with the alias '" + Alias + "' is in the query.");
            }

            Definition.RequireAttribute(Condition.AttributeName);
            object Actual = Normalize(Value(RowTemp, Alias, Condition.AttributeName));
            List<object> Expected = Condition.Values.Select(ValueTemp => Coerce(ValueTemp, Actual)).ToList();
            object First = Expected.FirstOrDefault();
            switch (Condition.Operator)
            {
                case ConditionOperator.Null:
                    return Actual == null;
                case ConditionOperator.NotNull:
                    return Actual != null;
                case ConditionOperator.Equal:
                    return Actual != null && Compare(Actual, First) == 0;
                case ConditionOperator.NotEqual:
                    return Actual != null && Compare(Actual, First) != 0;
                case ConditionOperator.In:
                    return Actual != null && Expected.Any(ValueTemp => Compare(Actual, ValueTemp) == 0);
                case ConditionOperator.NotIn:
                    return Actual != null && !Expected.Any(ValueTemp => Compare(Actual, ValueTemp) == 0);
                case ConditionOperator.GreaterThan:
                    return Actual != null && Compare(Actual, First) > 0;
                case ConditionOperator.GreaterEqual:
                    return Actual != null && Compare(Actual, First) >= 0;
                case ConditionOperator.LessThan:
                    return Actual != null && Compare(Actual, First) < 0;
                case ConditionOperator.LessEqual:
                    return Actual != null && Compare(Actual, First) <= 0;
                case ConditionOperator.Like:
                    return Actual != null && Like(Actual, First);
                case ConditionOperator.NotLike:
                    return Actual != null && !Like(Actual, First);
                case ConditionOperator.BeginsWith:
                    return Actual != null && Like(Actual, First + "%");
                case ConditionOperator.DoesNotBeginWith:
                    return Actual != null && !Like(Actual, First + "%");
                case ConditionOperator.EndsWith:
                    return Actual != null && Like(Actual, "%" + First);
                case ConditionOperator.DoesNotEndWith:
                    return Actual != null && !Like(Actual, "%" + First);
                case ConditionOperator.EqualUserId:
                    return mState.UserId.Equals(Actual);
                case ConditionOperator.NotEqualUserId:
                    return Actual != null && !mState.UserId.Equals(Actual);
                case ConditionOperator.EqualBusinessId:
                    return mState.BusinessUnitId.Equals(Actual);
                // This stub faults on the operators it does not list, such as Between, Today,
                // LastXDays or Under, whereas CRM supports them.
                default:
                    throw Support.Fault(ErrorCodes.InvalidArgument, "The condition operator " + Condition.Operator + " is not supported by the CRM stand-in.");
            }
        }

        private static bool Like(object Actual, object Pattern)
        {
            string Expression = "^" + Regex.Escape(Convert.ToString(Pattern, CultureInfo.InvariantCulture)).Replace("%", ".*").Replace("_", ".") + "$";
            return Regex.IsMatch(Convert.ToString(Actual, CultureInfo.InvariantCulture), Expression, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        private static int Compare(object Left, object Right)
        {
            return ValueComparer.Instance.Compare(Left, Right);
        }

        /// <summary>
        /// Reduces SDK values to what they compare by: an option set to its number, a reference to
        /// its id, money and all numbers to decimal, a managed property to its value.
        /// </summary>
        public static object Normalize(object Value)
        {
            if (Value is AliasedValue)
            {
                Value = ((AliasedValue)Value).Value;
            }

            if (Value is OptionSetValue)
            {
                return (decimal)((OptionSetValue)Value).Value;
            }

            if (Value is EntityReference)
            {
                return ((EntityReference)Value).Id;
            }

            if (Value is Money)
            {
                return ((Money)Value).Value;
            }

            if (Value is BooleanManagedProperty)
            {
                return ((BooleanManagedProperty)Value).Value;
            }

            if (Value is Enum || Value is int || Value is long || Value is double || Value is float || Value is decimal || Value is short)
            {
                return Convert.ToDecimal(Value, CultureInfo.InvariantCulture);
            }

            return Value;
        }

        /// <summary>
        /// Brings a condition value to the type of the record value it is compared with (FetchXML
        /// gives every value as text).
        /// </summary>
        private static object Coerce(object Value, object Actual)
        {
            Value = Normalize(Value);
            string Text = Value as string;
            if (Text == null || Actual == null || Actual is string)
            {
                if (Actual is bool && Value is decimal)
                {
                    return (decimal)Value != 0;
                }

                return Actual is string && Value != null && !(Value is string) ? Convert.ToString(Value, CultureInfo.InvariantCulture) : Value;
            }

            if (Actual is Guid)
            {
                return Guid.Parse(Text);
            }

            if (Actual is decimal)
            {
                return decimal.Parse(Text, CultureInfo.InvariantCulture);
            }

            if (Actual is bool)
            {
                return Text == "1" || Text.Equals("true", StringComparison.OrdinalIgnoreCase);
            }

            if (Actual is DateTime)
            {
                return DateTime.Parse(Text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
            }

            return Value;
        }

        private sealed class ValueComparer : IComparer<object>
        {
            public static readonly ValueComparer Instance = new ValueComparer();

            public int Compare(object Left, object Right)
            {
                if (Left == null || Right == null)
                {
                    return Left == null ? (Right == null ? 0 : -1) : 1;
                }

                if (Left is string || Right is string)
                {
                    return string.Compare(Convert.ToString(Left, CultureInfo.InvariantCulture), Convert.ToString(Right, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
                }

                if (Left is DateTime && Right is DateTime)
                {
                    return ((DateTime)Left).ToUniversalTime().CompareTo(((DateTime)Right).ToUniversalTime());
                }

                if (Left.GetType() == Right.GetType() && Left is IComparable)
                {
                    return ((IComparable)Left).CompareTo(Right);
                }

                return Left.Equals(Right) ? 0 : string.CompareOrdinal(Left.ToString(), Right.ToString());
            }
        }

        #endregion
    }

    /// <summary>
    /// FetchXML read into the QueryExpression it stands for.
    /// </summary>
    internal static class FetchXml
    {
        private static readonly Dictionary<string, ConditionOperator> mOperators = new Dictionary<string, ConditionOperator>
        {
            { "eq", ConditionOperator.Equal }, { "ne", ConditionOperator.NotEqual }, { "neq", ConditionOperator.NotEqual },
            { "in", ConditionOperator.In }, { "not-in", ConditionOperator.NotIn }, { "null", ConditionOperator.Null }, { "not-null", ConditionOperator.NotNull },
            { "gt", ConditionOperator.GreaterThan }, { "ge", ConditionOperator.GreaterEqual }, { "lt", ConditionOperator.LessThan }, { "le", ConditionOperator.LessEqual },
            { "like", ConditionOperator.Like }, { "not-like", ConditionOperator.NotLike }, { "begins-with", ConditionOperator.BeginsWith },
            { "not-begin-with", ConditionOperator.DoesNotBeginWith }, { "ends-with", ConditionOperator.EndsWith }, { "not-end-with", ConditionOperator.DoesNotEndWith },
            { "eq-userid", ConditionOperator.EqualUserId }, { "ne-userid", ConditionOperator.NotEqualUserId }, { "eq-businessid", ConditionOperator.EqualBusinessId }
        };

        public static QueryExpression ToQueryExpression(string Fetch)
        {
            XElement Root;
            try
            {
                Root = XElement.Parse(Fetch);
            }
            catch (System.Xml.XmlException ex)
            {
                throw Support.Fault(ErrorCodes.InvalidArgument, "Invalid FetchXML: " + ex.Message);
            }

            XElement EntityElement = Root.Element("entity");
            if (Root.Name != "fetch" || EntityElement == null)
            {
                throw Support.Fault(ErrorCodes.InvalidArgument, "The FetchXML has no fetch/entity element.");
            }

            QueryExpression Result = new QueryExpression((string)EntityElement.Attribute("name"));
            // This stub never reads the aggregate and grouping attributes of the fetch and its
            // attribute elements, so an aggregate FetchXML query comes back as plain rows, whereas
            // CRM answers it with grouped and computed values.
            Result.Distinct = (bool?)Root.Attribute("distinct") ?? false;
            if (Root.Attribute("top") != null)
            {
                Result.TopCount = (int)Root.Attribute("top");
            }

            if (Root.Attribute("count") != null)
            {
                Result.PageInfo = new PagingInfo { Count = (int)Root.Attribute("count"), PageNumber = (int?)Root.Attribute("page") ?? 1 };
            }

            Result.ColumnSet = ReadColumns(EntityElement) ?? new ColumnSet(false);
            foreach (XElement Order in EntityElement.Elements("order"))
            {
                Result.AddOrder((string)Order.Attribute("attribute"), ((bool?)Order.Attribute("descending") ?? false) ? OrderType.Descending : OrderType.Ascending);
            }

            Result.Criteria = ReadFilter(EntityElement.Elements("filter"));
            foreach (XElement Link in EntityElement.Elements("link-entity"))
            {
                Result.LinkEntities.Add(ReadLink(Result.EntityName, Link));
            }

            return Result;
        }

        private static ColumnSet ReadColumns(XElement Element)
        {
            if (Element.Element("all-attributes") != null)
            {
                return new ColumnSet(true);
            }

            List<string> Names = Element.Elements("attribute").Select(Attribute => (string)Attribute.Attribute("name")).ToList();
            return Names.Count > 0 ? new ColumnSet(Names.ToArray()) : null;
        }

        private static LinkEntity ReadLink(string ParentName, XElement Element)
        {
            // In FetchXML "from" names the linked entity's attribute and "to" the parent's.
            LinkEntity Result = new LinkEntity(ParentName, (string)Element.Attribute("name"), (string)Element.Attribute("to"), (string)Element.Attribute("from"),
                (string)Element.Attribute("link-type") == "outer" ? JoinOperator.LeftOuter : JoinOperator.Inner);
            Result.EntityAlias = (string)Element.Attribute("alias");
            Result.Columns = ReadColumns(Element) ?? new ColumnSet(false);
            Result.LinkCriteria = ReadFilter(Element.Elements("filter"));
            foreach (XElement Nested in Element.Elements("link-entity"))
            {
                Result.LinkEntities.Add(ReadLink(Result.LinkToEntityName, Nested));
            }

            return Result;
        }

        private static FilterExpression ReadFilter(IEnumerable<XElement> Filters)
        {
            FilterExpression Result = new FilterExpression(LogicalOperator.And);
            foreach (XElement Filter in Filters)
            {
                Result.AddFilter(ReadFilter(Filter));
            }

            return Result.Filters.Count == 1 ? Result.Filters[0] : Result;
        }

        private static FilterExpression ReadFilter(XElement Filter)
        {
            FilterExpression Result = new FilterExpression((string)Filter.Attribute("type") == "or" ? LogicalOperator.Or : LogicalOperator.And);
            foreach (XElement Condition in Filter.Elements("condition"))
            {
                ConditionOperator Operator;
                if (!mOperators.TryGetValue((string)Condition.Attribute("operator") ?? "", out Operator))
                {
                    throw Support.Fault(ErrorCodes.InvalidArgument, "The FetchXML operator '" + (string)Condition.Attribute("operator") + "' is not supported by the CRM stand-in.");
                }

                List<object> Values = Condition.Elements("value").Select(ValueTemp => (object)ValueTemp.Value).ToList();
                if (Condition.Attribute("value") != null)
                {
                    Values.Insert(0, (string)Condition.Attribute("value"));
                }

                ConditionExpression Expression = new ConditionExpression((string)Condition.Attribute("attribute"), Operator, Values.ToArray());
                Expression.EntityName = (string)Condition.Attribute("entityname");
                Result.Conditions.Add(Expression);
            }

            foreach (XElement Child in Filter.Elements("filter"))
            {
                Result.AddFilter(ReadFilter(Child));
            }

            return Result;
        }
    }
}
