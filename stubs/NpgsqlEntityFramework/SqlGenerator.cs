// Stand-in (see Npgsql.cs): turns EF6 command trees into PostgreSQL. Every collection-typed node
// becomes one SELECT whose columns are the primitive leaves of its element type, named by their
// property path ("Extent1.id"); a binding variable is that SELECT's alias.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Linq;
using Npgsql;
using NpgsqlTypes;

namespace NpgsqlEntityFramework
{
    internal class SqlGenerator
    {
        public const char LIKE_ESCAPE = '~';
        private const string VALUE = "value";

        private static readonly Dictionary<PrimitiveTypeKind, NpgsqlDbType> PARAMETER_TYPES = new Dictionary<PrimitiveTypeKind, NpgsqlDbType>
        {
            { PrimitiveTypeKind.Guid, NpgsqlDbType.Uuid },
            { PrimitiveTypeKind.Boolean, NpgsqlDbType.Boolean },
            { PrimitiveTypeKind.Int32, NpgsqlDbType.Integer },
            { PrimitiveTypeKind.Int64, NpgsqlDbType.Bigint },
            { PrimitiveTypeKind.Double, NpgsqlDbType.Double },
            { PrimitiveTypeKind.String, NpgsqlDbType.Text },
            { PrimitiveTypeKind.Binary, NpgsqlDbType.Bytea },
            { PrimitiveTypeKind.DateTime, NpgsqlDbType.Timestamp },
            { PrimitiveTypeKind.Time, NpgsqlDbType.Interval },
        };

        private static readonly Dictionary<DbExpressionKind, string> OPERATORS = new Dictionary<DbExpressionKind, string>
        {
            { DbExpressionKind.Equals, " = " }, { DbExpressionKind.NotEquals, " <> " },
            { DbExpressionKind.LessThan, " < " }, { DbExpressionKind.LessThanOrEquals, " <= " },
            { DbExpressionKind.GreaterThan, " > " }, { DbExpressionKind.GreaterThanOrEquals, " >= " },
            { DbExpressionKind.And, " AND " }, { DbExpressionKind.Or, " OR " },
            { DbExpressionKind.Plus, " + " }, { DbExpressionKind.Minus, " - " },
            { DbExpressionKind.Multiply, " * " }, { DbExpressionKind.Divide, " / " }, { DbExpressionKind.Modulo, " % " },
            { DbExpressionKind.InnerJoin, " INNER JOIN " }, { DbExpressionKind.LeftOuterJoin, " LEFT OUTER JOIN " },
            { DbExpressionKind.FullOuterJoin, " FULL OUTER JOIN " },
            { DbExpressionKind.UnionAll, " UNION ALL " }, { DbExpressionKind.Intersect, " INTERSECT " }, { DbExpressionKind.Except, " EXCEPT " },
        };

        private readonly NpgsqlCommand _command;
        // Aggregates name their group's rows by the group variable, which is the input's alias.
        private readonly Dictionary<string, string> _groupVariables = new Dictionary<string, string>();
        private bool _constantsAsParameters;
        private int _aliases;

        public SqlGenerator(NpgsqlCommand command)
        {
            _command = command;
        }

        public string Generate(DbCommandTree tree)
        {
            foreach (var parameter in tree.Parameters)
            {
                // A parameter whose kind is not among the nine in PARAMETER_TYPES, such as
                // Decimal, Int16 or Single, fails here with KeyNotFoundException, while the real
                // Npgsql provider accepts parameters of those kinds.
                _command.Parameters.Add(new NpgsqlParameter(parameter.Key, PARAMETER_TYPES[kind(parameter.Value)]));
            }
            // Values written by inserts and updates (photos, templates) travel as parameters.
            _constantsAsParameters = tree is DbModificationCommandTree;
            switch (tree)
            {
                case DbQueryCommandTree query:
                    return sql(query.Query);
                case DbInsertCommandTree insert:
                    var clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
                    return "INSERT INTO " + target(insert.Target) + " (" + string.Join(", ", clauses.Select(c => column(c.Property))) +
                           ") VALUES (" + string.Join(", ", clauses.Select(c => sql(c.Value))) + ")" + returning(insert.Returning);
                case DbUpdateCommandTree update:
                    var sets = update.SetClauses.Cast<DbSetClause>().Select(c => column(c.Property) + " = " + sql(c.Value)).ToList();
                    if (sets.Count == 0)
                    {
                        // Nothing changes, yet the row must still be touched and counted.
                        var first = leaves(elementType(update.Target.Expression), string.Empty)[0].Key;
                        sets.Add(Q(first) + " = " + Q(update.Target.VariableName) + "." + Q(first));
                    }
                    return "UPDATE " + target(update.Target) + " SET " + string.Join(", ", sets) +
                           " WHERE " + sql(update.Predicate) + returning(update.Returning);
                case DbDeleteCommandTree delete:
                    return "DELETE FROM " + target(delete.Target) + " WHERE " + sql(delete.Predicate);
            }
            throw new NotSupportedException(tree.CommandTreeKind.ToString());
        }

        #region Names and columns

        private static string Q(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        private static string path(string prefix, string name)
        {
            return prefix.Length == 0 ? name : prefix + "." + name;
        }

        private static TypeUsage elementType(DbExpression collection)
        {
            return ((CollectionType)collection.ResultType.EdmType).TypeUsage;
        }

        private static PrimitiveTypeKind kind(TypeUsage type)
        {
            return ((PrimitiveType)type.EdmType).PrimitiveTypeKind;
        }

        private static List<EdmProperty> properties(TypeUsage type)
        {
            return ((StructuralType)type.EdmType).Members.OfType<EdmProperty>().ToList();
        }

        /// <summary>
        /// The primitive leaves of a type with their column names; a primitive type at the root is
        /// the column "value".
        /// </summary>
        private static List<KeyValuePair<string, TypeUsage>> leaves(TypeUsage type, string prefix)
        {
            var result = new List<KeyValuePair<string, TypeUsage>>();
            if (!(type.EdmType is StructuralType))
            {
                result.Add(new KeyValuePair<string, TypeUsage>(prefix.Length == 0 ? VALUE : prefix, type));
                return result;
            }
            foreach (var property in properties(type))
            {
                result.AddRange(leaves(property.TypeUsage, path(prefix, property.Name)));
            }
            return result;
        }

        private static string table(EntitySetBase set)
        {
            var table = set.Table ?? set.Name;
            return string.IsNullOrEmpty(set.Schema) ? Q(table) : Q(set.Schema) + "." + Q(table);
        }

        private static string target(DbExpressionBinding binding)
        {
            return table(((DbScanExpression)binding.Expression).Target) + " AS " + Q(binding.VariableName);
        }

        private static string column(DbExpression property)
        {
            return Q(((DbPropertyExpression)property).Property.Name);
        }

        private string returning(DbExpression projection)
        {
            return projection == null ? string.Empty : " RETURNING " + select(flatten(projection, string.Empty));
        }

        private static string select(IEnumerable<KeyValuePair<string, string>> columns)
        {
            return string.Join(", ", columns.Select(c => c.Key + " AS " + Q(c.Value)));
        }

        /// <summary>
        /// The columns of a binding's SELECT, renamed under the binding's variable.
        /// </summary>
        private static string columns(DbExpressionBinding binding)
        {
            var type = elementType(binding.Expression);
            var source = leaves(type, string.Empty);
            var names = leaves(type, binding.VariableName);
            return string.Join(", ", source.Select((leaf, i) => Q(binding.VariableName) + "." + Q(leaf.Key) + " AS " + Q(names[i].Key)));
        }

        private string from(DbExpressionBinding binding)
        {
            return from(binding.Expression, binding.VariableName);
        }

        private string from(DbExpression input, string alias)
        {
            var scan = input as DbScanExpression;
            return (scan != null ? table(scan.Target) : "(" + sql(input) + ")") + " AS " + Q(alias);
        }

        private string groupAlias(string name)
        {
            string alias;
            return _groupVariables.TryGetValue(name, out alias) ? alias : name;
        }

        private string alias()
        {
            return "_" + ++_aliases;
        }

        /// <summary>
        /// A property of a row constructor is that constructor's argument.
        /// </summary>
        private static DbExpression reduce(DbExpression e)
        {
            var property = e as DbPropertyExpression;
            if (property == null)
            {
                return e;
            }
            var instance = reduce(property.Instance) as DbNewInstanceExpression;
            if (instance == null)
            {
                return e;
            }
            var index = properties(instance.ResultType).FindIndex(p => p.Name == property.Property.Name);
            return reduce(instance.Arguments[index]);
        }

        /// <summary>
        /// A property chain that starts at a variable: the variable and the property path.
        /// </summary>
        private bool variablePath(DbExpression e, out string variable, out string propertyPath)
        {
            var names = new List<string>();
            while (e is DbPropertyExpression property)
            {
                names.Insert(0, property.Property.Name);
                e = reduce(property.Instance);
            }
            var reference = e as DbVariableReferenceExpression;
            variable = reference == null ? null : groupAlias(reference.VariableName);
            propertyPath = string.Join(".", names);
            return reference != null;
        }

        /// <summary>
        /// An expression as (SQL, column name) pairs, one per primitive leaf of its type.
        /// </summary>
        private List<KeyValuePair<string, string>> flatten(DbExpression e, string prefix)
        {
            e = reduce(e);
            var result = new List<KeyValuePair<string, string>>();
            string variable, propertyPath;
            if (!(e.ResultType.EdmType is StructuralType))
            {
                result.Add(new KeyValuePair<string, string>(sql(e), prefix.Length == 0 ? VALUE : prefix));
            }
            else if (e is DbNewInstanceExpression instance)
            {
                var members = properties(instance.ResultType);
                for (var i = 0; i < members.Count; i++)
                {
                    result.AddRange(flatten(instance.Arguments[i], path(prefix, members[i].Name)));
                }
            }
            else if (e is DbNullExpression)
            {
                var names = leaves(e.ResultType, prefix);
                result.AddRange(names.Select(leaf => new KeyValuePair<string, string>(nullOf(leaf.Value), leaf.Key)));
            }
            else if (variablePath(e, out variable, out propertyPath))
            {
                var source = leaves(e.ResultType, propertyPath);
                var names = leaves(e.ResultType, prefix);
                result.AddRange(source.Select((leaf, i) => new KeyValuePair<string, string>(Q(variable) + "." + Q(leaf.Key), names[i].Key)));
            }
            else
            {
                throw new NotSupportedException("Record value of kind " + e.ExpressionKind);
            }
            return result;
        }

        #endregion

        private string sql(DbExpression e)
        {
            string variable, propertyPath;
            switch (e)
            {
                // Relational nodes: each gives a whole SELECT.
                case DbScanExpression scan:
                    return "SELECT * FROM " + table(scan.Target);
                case DbFilterExpression filter:
                    return "SELECT * FROM " + from(filter.Input) + " WHERE " + sql(filter.Predicate);
                case DbProjectExpression project:
                    return "SELECT " + select(flatten(project.Projection, string.Empty)) + " FROM " + from(project.Input);
                case DbJoinExpression join:
                    return "SELECT " + columns(join.Left) + ", " + columns(join.Right) + " FROM " + from(join.Left) +
                           OPERATORS[join.ExpressionKind] + from(join.Right) + " ON " + sql(join.JoinCondition);
                case DbCrossJoinExpression cross:
                    return "SELECT " + string.Join(", ", cross.Inputs.Select(columns)) + " FROM " + string.Join(" CROSS JOIN ", cross.Inputs.Select(from));
                case DbApplyExpression apply:
                    // LATERAL lets the applied query see the input's variable.
                    var applied = "LATERAL (" + sql(apply.Apply.Expression) + ") AS " + Q(apply.Apply.VariableName);
                    return "SELECT " + columns(apply.Input) + ", " + columns(apply.Apply) + " FROM " + from(apply.Input) +
                           (apply.ExpressionKind == DbExpressionKind.CrossApply ? " CROSS JOIN " + applied : " LEFT JOIN " + applied + " ON TRUE");
                case DbSortExpression sort:
                    return "SELECT * FROM " + from(sort.Input) + orderBy(sort.SortOrder);
                case DbSkipExpression skip:
                    return "SELECT * FROM " + from(skip.Input) + orderBy(skip.SortOrder) + " OFFSET " + sql(skip.Count);
                case DbLimitExpression limit:
                    // LIMIT goes straight onto a sorted query, so the rows kept are the first ones.
                    var limited = limit.Argument is DbSortExpression || limit.Argument is DbSkipExpression
                        ? sql(limit.Argument) : "SELECT * FROM " + from(limit.Argument, alias());
                    return limited + " LIMIT " + sql(limit.Limit);
                case DbDistinctExpression distinct:
                    return "SELECT DISTINCT * FROM " + from(distinct.Argument, alias());
                case DbGroupByExpression groupBy:
                    return group(groupBy);
                case DbBinaryExpression set when e.ResultType.EdmType is CollectionType:
                    return "SELECT * FROM " + from(set.Left, alias()) + OPERATORS[set.ExpressionKind] + "SELECT * FROM " + from(set.Right, alias());
                case DbNewInstanceExpression rows when e.ResultType.EdmType is CollectionType:
                    if (rows.Arguments.Count == 0)
                    {
                        var nulls = leaves(elementType(rows), string.Empty).Select(leaf => new KeyValuePair<string, string>(nullOf(leaf.Value), leaf.Key));
                        return "SELECT " + select(nulls) + " WHERE FALSE";
                    }
                    return string.Join(" UNION ALL ", rows.Arguments.Select(row => "SELECT " + select(flatten(row, string.Empty))));

                // Scalar nodes.
                case DbElementExpression element:
                    return "(" + sql(element.Argument) + ")";
                case DbIsEmptyExpression isEmpty:
                    return "(NOT EXISTS (" + sql(isEmpty.Argument) + "))";
                case DbConstantExpression constant:
                    return this.constant(constant);
                case DbNullExpression _:
                    return nullOf(e.ResultType);
                case DbParameterReferenceExpression parameter:
                    return "@" + parameter.ParameterName;
                case DbPropertyExpression property:
                    var reduced = reduce(property);
                    if (reduced != property)
                    {
                        return sql(reduced);
                    }
                    if (!variablePath(property, out variable, out propertyPath))
                    {
                        throw new NotSupportedException("Property of " + property.Instance.ExpressionKind);
                    }
                    return Q(variable) + "." + Q(propertyPath);
                case DbVariableReferenceExpression reference:
                    return Q(groupAlias(reference.VariableName)) + "." + Q(VALUE);
                case DbNotExpression not:
                    return "(NOT " + sql(not.Argument) + ")";
                case DbIsNullExpression isNull:
                    // A record is null when its first column is.
                    return "(" + flatten(isNull.Argument, string.Empty)[0].Key + " IS NULL)";
                case DbLikeExpression like:
                    return "(" + sql(like.Argument) + " LIKE " + sql(like.Pattern) +
                           (like.Escape is DbNullExpression ? string.Empty : " ESCAPE " + sql(like.Escape)) + ")";
                case DbInExpression inList:
                    return "(" + sql(inList.Item) + " IN (" + string.Join(", ", inList.List.Select(sql)) + "))";
                case DbArithmeticExpression arithmetic when arithmetic.ExpressionKind == DbExpressionKind.UnaryMinus:
                    return "(-" + sql(arithmetic.Arguments[0]) + ")";
                case DbArithmeticExpression arithmetic:
                    return "(" + sql(arithmetic.Arguments[0]) + OPERATORS[arithmetic.ExpressionKind] + sql(arithmetic.Arguments[1]) + ")";
                case DbBinaryExpression binary when OPERATORS.ContainsKey(binary.ExpressionKind):
                    return "(" + sql(binary.Left) + OPERATORS[binary.ExpressionKind] + sql(binary.Right) + ")";
                case DbCaseExpression caseExpression:
                    var whens = caseExpression.When.Select((when, i) => " WHEN " + sql(when) + " THEN " + sql(caseExpression.Then[i]));
                    return "(CASE" + string.Concat(whens) + " ELSE " + sql(caseExpression.Else) + " END)";
                case DbCastExpression cast:
                    // Casting to a kind outside the nine store types throws NotSupportedException
                    // from StoreTypeName in this stub, while the real provider also casts to types
                    // such as numeric, int2 and float4.
                    return "CAST(" + sql(cast.Argument) + " AS " + NpgsqlProviderManifest.StoreTypeName(cast.ResultType) + ")";
                case DbFunctionExpression function:
                    return this.function(function);
            }
            throw new NotSupportedException("Expression kind " + e.ExpressionKind);
        }

        private string orderBy(IList<DbSortClause> clauses)
        {
            return " ORDER BY " + string.Join(", ", clauses.Select(c => sql(c.Expression) + (c.Ascending ? " ASC" : " DESC")));
        }

        private string group(DbGroupByExpression groupBy)
        {
            var names = properties(elementType(groupBy));
            var columns = new List<KeyValuePair<string, string>>();
            var keys = new List<string>();
            for (var i = 0; i < groupBy.Keys.Count; i++)
            {
                var key = flatten(groupBy.Keys[i], names[i].Name);
                columns.AddRange(key);
                // A constant key groups nothing, and a number there would name a column.
                keys.AddRange(key.Where(k => !(groupBy.Keys[i] is DbConstantExpression)).Select(k => k.Key));
            }
            _groupVariables[groupBy.Input.GroupVariableName] = groupBy.Input.VariableName;
            for (var i = 0; i < groupBy.Aggregates.Count; i++)
            {
                columns.Add(new KeyValuePair<string, string>(aggregate(groupBy.Aggregates[i]), names[groupBy.Keys.Count + i].Name));
            }
            return "SELECT " + select(columns) + " FROM " + from(groupBy.Input.Expression, groupBy.Input.VariableName) +
                   (keys.Count > 0 ? " GROUP BY " + string.Join(", ", keys) : string.Empty);
        }

        private string aggregate(DbAggregate aggregate)
        {
            var function = aggregate as DbFunctionAggregate;
            if (function == null)
            {
                throw new NotSupportedException("Group aggregates");
            }
            var name = function.Function.Name;
            var text = (name == "BigCount" ? "COUNT" : name.ToUpperInvariant()) + "(" + (function.Distinct ? "DISTINCT " : string.Empty) +
                       string.Join(", ", function.Arguments.Select(sql)) + ")";
            // PostgreSQL counts and sums in wider types than the model's.
            return name == "Count" || name == "BigCount" || name == "Sum" || name == "Avg"
                ? "CAST(" + text + " AS " + NpgsqlProviderManifest.StoreTypeName(function.ResultType) + ")" : text;
        }

        private string function(DbFunctionExpression function)
        {
            var args = function.Arguments.Select(sql).ToList();
            if (function.Function.NamespaceName != "Edm")
            {
                return function.Function.Name + "(" + string.Join(", ", args) + ")";
            }
            switch (function.Function.Name)
            {
                case "Contains":
                    return "(STRPOS(" + args[0] + ", " + args[1] + ") > 0)";
                case "StartsWith":
                    return "(STRPOS(" + args[0] + ", " + args[1] + ") = 1)";
                case "EndsWith":
                    return "(RIGHT(" + args[0] + ", LENGTH(" + args[1] + ")) = " + args[1] + ")";
                case "IndexOf":
                    return "STRPOS(" + args[1] + ", " + args[0] + ")";
                case "Concat":
                    return "(" + args[0] + " || " + args[1] + ")";
                case "Length":
                    return "LENGTH(" + args[0] + ")";
            }
            // This stub translates only these six canonical Edm functions, and any other, such as
            // ToUpper, Trim, Substring, Abs or the date part functions, throws
            // NotSupportedException, whereas the real Npgsql generator writes PostgreSQL for them.
            throw new NotSupportedException("Function Edm." + function.Function.Name);
        }

        private static string nullOf(TypeUsage type)
        {
            return "CAST(NULL AS " + NpgsqlProviderManifest.StoreTypeName(type) + ")";
        }

        private string constant(DbConstantExpression constant)
        {
            var value = constant.Value;
            if (_constantsAsParameters)
            {
                var parameter = new NpgsqlParameter("v" + _command.Parameters.Count, PARAMETER_TYPES[kind(constant.ResultType)]) { Value = value };
                _command.Parameters.Add(parameter);
                return "@" + parameter.ParameterName;
            }
            var invariant = CultureInfo.InvariantCulture;
            switch (value)
            {
                case bool b:
                    return b ? "TRUE" : "FALSE";
                case int i:
                    return "(" + i.ToString(invariant) + ")";
                case long l:
                    return "CAST(" + l.ToString(invariant) + " AS int8)";
                case double d:
                    return "CAST(" + d.ToString("R", invariant) + " AS float8)";
                case string s:
                    return "'" + s.Replace("'", "''") + "'";
                case Guid g:
                    return "CAST('" + g + "' AS uuid)";
                case DateTime t:
                    return "CAST('" + t.ToString("yyyy-MM-dd HH:mm:ss.ffffff", invariant) + "' AS timestamp)";
                case TimeSpan span:
                    return "CAST('" + (span.Ticks / 10).ToString(invariant) + " microseconds' AS interval)";
                case byte[] bytes:
                    return "DECODE('" + BitConverter.ToString(bytes).Replace("-", string.Empty) + "', 'hex')";
            }
            // A constant of any other type, such as decimal, short, float or DateTimeOffset,
            // throws NotSupportedException here, or KeyNotFoundException above when it belongs to
            // a modification tree, while the real provider translates such constants.
            throw new NotSupportedException("Constant of type " + value.GetType());
        }
    }
}
