// Stand-in: an Entity Framework 4 provider that replaces SQL Server, which can't be had here, with SQLite
// through Mono.Data.Sqlite. It turns the command trees that the models produce into SQLite SQL, every value a
// parameter. Registered in <system.data><DbProviderFactories> under the invariant name SqliteEntityProvider.
using System;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Mono.Data.Sqlite;

namespace SqliteEntityProvider
{
    /// <summary>
    /// Unlike the SQL Server provider, the manifest knows only int and nvarchar. SqlGenerator
    /// writes SQL only for scans, filters, row projections, limits, property and variable
    /// references, parameters, constants, nulls, IS NULL, equality and AND; any other tree or
    /// expression, sorting among them, throws NotSupportedException.
    /// </summary>
    public sealed class SqliteProviderFactory : DbProviderFactory, IServiceProvider
    {
        public static readonly SqliteProviderFactory Instance = new SqliteProviderFactory();

        // Mono's System.Data.Entity lacks its schema files; EntityFramework 6.4.4 holds them under the same
        // names. The factory loads before any model metadata, so the handler is in place in time.
        static SqliteProviderFactory()
        {
            AppDomain.CurrentDomain.ResourceResolve += (sender, args) => args.Name.StartsWith("System.Data.Resources.")
                ? Assembly.Load("EntityFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089") : null;
        }

        public override DbConnection CreateConnection() => new SqliteConnection();
        public override DbCommand CreateCommand() => new SqliteCommand();
        public override DbParameter CreateParameter() => new SqliteParameter();
        public object GetService(Type serviceType) => serviceType == typeof(DbProviderServices) ? SqliteProviderServices.Instance : null;
    }

    public sealed class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree tree)
        {
            var command = new SqliteCommand();
            command.CommandText = new SqlGenerator(command).Generate(tree);
            return CreateCommandDefinition(command);
        }

        /// <summary>
        /// The token is fixed whatever the connection, where SQL Server's provider chooses one from
        /// the server's version.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) => "SQLite";
        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => new SqliteProviderManifest();
    }

    // The store types that the SSDL uses: int and nvarchar.
    sealed class SqliteProviderManifest : DbXmlEnabledProviderManifest
    {
        const string Types = "<ProviderManifest Namespace='SQLite' xmlns='http://schemas.microsoft.com/ado/2006/04/edm/providermanifest'><Types>"
            + "<Type Name='int' PrimitiveTypeKind='Int32' /><Type Name='nvarchar' PrimitiveTypeKind='String'><FacetDescriptions>"
            + "<MaxLength Minimum='1' Maximum='4000' DefaultValue='4000' Constant='false' /><Unicode DefaultValue='true' Constant='true' />"
            + "<FixedLength DefaultValue='false' Constant='true' /></FacetDescriptions></Type></Types><Functions /></ProviderManifest>";

        public SqliteProviderManifest() : base(XmlReader.Create(new StringReader(Types))) { }

        public override TypeUsage GetEdmType(TypeUsage storeType) =>
            TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind));

        public override TypeUsage GetStoreType(TypeUsage edmType) => TypeUsage.CreateDefaultTypeUsage(
            StoreTypeNameToStorePrimitiveType[((PrimitiveType)edmType.EdmType).PrimitiveTypeKind == PrimitiveTypeKind.Int32 ? "int" : "nvarchar"]);

        /// <summary>
        /// Null for every information type, where SQL Server's provider supplies its store schema
        /// definition and mapping, so tools that read the store schema get nothing here.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType) => null;
    }

    sealed class SqlGenerator
    {
        readonly SqliteCommand command;

        public SqlGenerator(SqliteCommand command) { this.command = command; }

        public string Generate(DbCommandTree tree)
        {
            foreach (var parameter in tree.Parameters)
                command.Parameters.Add(new SqliteParameter(parameter.Key));
            switch (tree)
            {
                case DbQueryCommandTree query:
                    return Sql(query.Query);
                case DbInsertCommandTree insert:
                    return $"INSERT INTO {Name(insert.Target)} ({string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Column(c)))})"
                        + $" VALUES ({string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Sql(c.Value)))})";
                case DbUpdateCommandTree update:
                    return $"UPDATE {Name(update.Target)} SET {string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Column(c) + " = " + Sql(c.Value)))}"
                        + $" WHERE {Sql(update.Predicate)}";
                case DbDeleteCommandTree delete:
                    return $"DELETE FROM {Name(delete.Target)} WHERE {Sql(delete.Predicate)}";
            }
            throw new NotSupportedException(tree.GetType().Name);
        }

        string Sql(DbExpression e)
        {
            switch (e)
            {
                case DbScanExpression scan:
                    return "SELECT * FROM " + Quote(scan.Target.Name);
                case DbFilterExpression filter:
                    return $"SELECT * FROM {From(filter.Input)} WHERE {Sql(filter.Predicate)}";
                case DbProjectExpression project when project.Projection is DbNewInstanceExpression row:
                    return $"SELECT {string.Join(", ", ((RowType)row.ResultType.EdmType).Properties.Zip(row.Arguments, (c, a) => Sql(a) + " AS " + Quote(c.Name)))} FROM {From(project.Input)}";
                case DbLimitExpression limit:
                    return $"SELECT * FROM ({Sql(limit.Argument)}) LIMIT {Sql(limit.Limit)}";
                case DbPropertyExpression property:
                    return Sql(property.Instance) + "." + Quote(property.Property.Name);
                case DbVariableReferenceExpression variable:
                    return Quote(variable.VariableName);
                case DbParameterReferenceExpression parameter:
                    return "@" + parameter.ParameterName;
                case DbConstantExpression constant:
                    var name = "p" + command.Parameters.Count;
                    command.Parameters.Add(new SqliteParameter(name, constant.Value));
                    return "@" + name;
                case DbNullExpression _:
                    return "NULL";
                case DbIsNullExpression isNull:
                    return $"({Sql(isNull.Argument)} IS NULL)";
                case DbComparisonExpression equals when e.ExpressionKind == DbExpressionKind.Equals:
                    return $"({Sql(equals.Left)} = {Sql(equals.Right)})";
                case DbAndExpression and:
                    return $"({Sql(and.Left)} AND {Sql(and.Right)})";
            }
            throw new NotSupportedException(e.ExpressionKind.ToString());
        }

        string From(DbExpressionBinding input) =>
            (input.Expression is DbScanExpression scan ? Quote(scan.Target.Name) : "(" + Sql(input.Expression) + ")") + " AS " + Quote(input.VariableName);

        static string Name(DbExpressionBinding target) => Quote(((DbScanExpression)target.Expression).Target.Name) + " AS " + Quote(target.VariableName);

        static string Column(DbSetClause clause) => Quote(((DbPropertyExpression)clause.Property).Property.Name);

        static string Quote(string name) => "[" + name + "]";
    }
}
