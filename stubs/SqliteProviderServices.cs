// Stand-in for an EF6 provider for SQLite: none that runs here is served (System.Data.SQLite.EF6 cannot run on
// this Mono). A DbProviderServices for Mono.Data.Sqlite, Mono's own ADO.NET provider: it borrows SQL Server's
// provider manifest for the model's store types and writes SQLite SQL for the command trees that this program
// makes (its LINQ queries, Find, Any, and the insert, update and delete that SaveChanges sends), nothing more.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.SqlServer;
using System.Globalization;
using System.Linq;

namespace Stubs
{
    public class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "2008";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest(manifestToken);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            DbCommand command = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateCommand();
            command.CommandText = new SqlWriter().Statement(commandTree);
            foreach (var parameter in commandTree.Parameters)
            {
                DbParameter p = command.CreateParameter();
                p.ParameterName = parameter.Key;
                // The DbType is found by the name of the primitive kind, so a kind with no DbType
                // of that name, such as geography, throws here, where a full provider maps it.
                p.DbType = (DbType)Enum.Parse(typeof(DbType), ((PrimitiveType)parameter.Value.EdmType).PrimitiveTypeKind.ToString());
                command.Parameters.Add(p);
            }
            return CreateCommandDefinition(command);
        }
    }

    // Writes the SQL of one command tree.
    internal class SqlWriter
    {
        private static readonly Dictionary<DbExpressionKind, string> Operators = new Dictionary<DbExpressionKind, string>
        {
            { DbExpressionKind.Equals, "=" }, { DbExpressionKind.NotEquals, "<>" },
            { DbExpressionKind.GreaterThan, ">" }, { DbExpressionKind.GreaterThanOrEquals, ">=" },
            { DbExpressionKind.LessThan, "<" }, { DbExpressionKind.LessThanOrEquals, "<=" },
            { DbExpressionKind.And, "AND" }, { DbExpressionKind.Or, "OR" }
        };

        // The variable that names the table of an insert, update or delete: its columns go unqualified.
        private string target;

        public string Statement(DbCommandTree tree)
        {
            var query = tree as DbQueryCommandTree;
            if (query != null)
                return Sql(query.Query);
            var modification = (DbModificationCommandTree)tree;
            target = modification.Target.VariableName;
            EntitySetBase set = ((DbScanExpression)modification.Target.Expression).Target;
            string table = Quote(set.Table ?? set.Name);
            var insert = tree as DbInsertCommandTree;
            if (insert != null)
            {
                var clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
                return "INSERT INTO " + table + " (" + string.Join(", ", clauses.Select(c => Sql(c.Property))) + ") VALUES ("
                    + string.Join(", ", clauses.Select(c => Sql(c.Value))) + ")" + Returning(insert.Returning);
            }
            var update = tree as DbUpdateCommandTree;
            if (update != null)
                return "UPDATE " + table + " SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Sql(c.Property) + " = " + Sql(c.Value)))
                    + " WHERE " + Sql(update.Predicate) + Returning(update.Returning);
            return "DELETE FROM " + table + " WHERE " + Sql(((DbDeleteCommandTree)tree).Predicate);
        }

        private string Returning(DbExpression returning)
        {
            return returning == null ? "" : " RETURNING " + Sql(returning);
        }

        private string Sql(DbExpression e)
        {
            string op;
            if (Operators.TryGetValue(e.ExpressionKind, out op))
            {
                var binary = (DbBinaryExpression)e;
                return "(" + Sql(binary.Left) + " " + op + " " + Sql(binary.Right) + ")";
            }
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    EntitySetBase set = ((DbScanExpression)e).Target;
                    return "SELECT * FROM " + Quote(set.Table ?? set.Name);
                case DbExpressionKind.Filter:
                    var filter = (DbFilterExpression)e;
                    return "SELECT * FROM " + From(filter.Input) + " WHERE " + Sql(filter.Predicate);
                case DbExpressionKind.Project:
                    var project = (DbProjectExpression)e;
                    return "SELECT " + Sql(project.Projection) + " FROM " + From(project.Input);
                case DbExpressionKind.Limit:
                    var limit = (DbLimitExpression)e;
                    return "SELECT * FROM (" + Sql(limit.Argument) + ") LIMIT " + Sql(limit.Limit);
                case DbExpressionKind.NewInstance:
                    var instance = (DbNewInstanceExpression)e;
                    if (instance.ResultType.EdmType is CollectionType)
                        return "SELECT " + Sql(instance.Arguments.Single());
                    var columns = ((RowType)instance.ResultType.EdmType).Properties;
                    return string.Join(", ", instance.Arguments.Select((a, i) => Sql(a) + " AS " + Quote(columns[i].Name)));
                case DbExpressionKind.Property:
                    var property = (DbPropertyExpression)e;
                    var variable = (DbVariableReferenceExpression)property.Instance;
                    return (variable.VariableName == target ? "" : Quote(variable.VariableName) + ".") + Quote(property.Property.Name);
                case DbExpressionKind.Constant:
                    object value = ((DbConstantExpression)e).Value;
                    if (value is string)
                        return "'" + ((string)value).Replace("'", "''") + "'";
                    if (value is bool)
                        return (bool)value ? "1" : "0";
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Not:
                    return "(NOT " + Sql(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull:
                    return "(" + Sql(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.IsEmpty:
                    return "(NOT EXISTS (" + Sql(((DbIsEmptyExpression)e).Argument) + "))";
                case DbExpressionKind.Case:
                    var cases = (DbCaseExpression)e;
                    return "(CASE" + string.Concat(cases.When.Select((w, i) => " WHEN " + Sql(w) + " THEN " + Sql(cases.Then[i])))
                        + " ELSE " + Sql(cases.Else) + " END)";
            }
            // Any other kind, such as a sort, join or grouping, throws here, where a full EF
            // provider writes SQL for it.
            throw new NotSupportedException("SQLite stand-in: no SQL for " + e.ExpressionKind);
        }

        private string From(DbExpressionBinding input)
        {
            return "(" + Sql(input.Expression) + ") AS " + Quote(input.VariableName);
        }

        private static string Quote(string name)
        {
            return "\"" + name + "\"";
        }
    }
}
