// Stand-in: an Entity Framework 6 provider for Npgsql (invariant name "Npgsql"), which no package
// registry serves. It is written from EF6's provider API and covers only what the face recognition
// data layer needs: the provider services, the manifest of the PostgreSQL store types of its model,
// SQL generation (SqlGenerator.cs) and the translation of the layer's given T-SQL store commands.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure.Interception;
using System.Text.RegularExpressions;
using System.Xml;
using Npgsql;

namespace NpgsqlEntityFramework
{
    /// <summary>
    /// Registers Npgsql and this provider under the invariant name "Npgsql".
    /// </summary>
    public class NpgsqlConfiguration : DbConfiguration
    {
        public NpgsqlConfiguration()
        {
            SetProviderFactory(NpgsqlServices.ProviderInvariantName, NpgsqlFactory.Instance);
            SetProviderServices(NpgsqlServices.ProviderInvariantName, NpgsqlServices.Instance);
            // Each command that Entity Framework runs with this configuration first passes through
            // TSqlCommandInterceptor, which rewrites TOP(@p) before an ORDER BY into LIMIT and
            // drops NOLOCK hints; the real Npgsql provider does not rewrite command text.
            AddInterceptor(new TSqlCommandInterceptor());
        }
    }

    public sealed class NpgsqlServices : DbProviderServices
    {
        public const string ProviderInvariantName = "Npgsql";
        public static readonly NpgsqlServices Instance = new NpgsqlServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // This stub always returns the fixed token "15" without touching the connection,
            // whereas the real Npgsql provider reads the server version from the connection.
            return NpgsqlProviderManifest.Token;
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new NpgsqlProviderManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new NpgsqlCommand();
            command.CommandText = new SqlGenerator(command).Generate(commandTree);
            return CreateCommandDefinition(command);
        }
    }

    public sealed class NpgsqlProviderManifest : DbXmlEnabledProviderManifest
    {
        public const string Token = "15";

        private static readonly Dictionary<PrimitiveTypeKind, string> STORE_TYPES = new Dictionary<PrimitiveTypeKind, string>
        {
            { PrimitiveTypeKind.Guid, "uuid" },
            { PrimitiveTypeKind.Boolean, "bool" },
            { PrimitiveTypeKind.Int32, "int4" },
            { PrimitiveTypeKind.Int64, "int8" },
            { PrimitiveTypeKind.Double, "float8" },
            { PrimitiveTypeKind.String, "text" },
            { PrimitiveTypeKind.Binary, "bytea" },
            { PrimitiveTypeKind.DateTime, "timestamp" },
            { PrimitiveTypeKind.Time, "interval" },
        };

        public NpgsqlProviderManifest()
            : base(XmlReader.Create(typeof(NpgsqlProviderManifest).Assembly.GetManifestResourceStream("NpgsqlProviderManifest.xml")))
        {
        }

        public static string StoreTypeName(TypeUsage type)
        {
            string name;
            var primitive = type.EdmType as PrimitiveType;
            if (primitive == null || !STORE_TYPES.TryGetValue(primitive.PrimitiveTypeKind, out name))
            {
                throw new NotSupportedException("No PostgreSQL type for " + type.EdmType.Name);
            }
            return name;
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var edmType = PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind);
            return createTypeUsage(edmType);
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            // Kinds outside the nine in STORE_TYPES, such as Decimal, Int16 or Single, throw
            // NotSupportedException in this stub, while the real provider maps them to numeric,
            // int2 and float4.
            return createTypeUsage(StoreTypeNameToStorePrimitiveType[StoreTypeName(edmType)]);
        }

        private static TypeUsage createTypeUsage(PrimitiveType type)
        {
            switch (type.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.String:
                    return TypeUsage.CreateStringTypeUsage(type, true, false);
                case PrimitiveTypeKind.Binary:
                    return TypeUsage.CreateBinaryTypeUsage(type, false);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(type);
            }
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // This stub throws for every information type, so no store schema information is
            // available, while the real provider returns XML readers for it.
            throw new ProviderIncompatibleException("The Npgsql stand-in has no " + informationType);
        }

        public override bool SupportsEscapingLikeArgument(out char escapeCharacter)
        {
            escapeCharacter = SqlGenerator.LIKE_ESCAPE;
            return true;
        }

        public override string EscapeLikeArgument(string argument)
        {
            var escape = SqlGenerator.LIKE_ESCAPE.ToString();
            return argument.Replace(escape, escape + escape).Replace("%", escape + "%").Replace("_", escape + "_");
        }

        public override bool SupportsInExpression()
        {
            return true;
        }
    }

    /// <summary>
    /// Runs the data layer's T-SQL store commands on PostgreSQL: TOP(n) becomes LIMIT n and the
    /// NOLOCK table hint goes.
    /// </summary>
    public class TSqlCommandInterceptor : IDbCommandInterceptor
    {
        private static readonly Regex NOLOCK = new Regex(@"\s*WITH\s*\(\s*NOLOCK\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex TOP = new Regex(@"SELECT\s+TOP\s*\(\s*(@\w+)\s*\)\s+(.*?ORDER\s+BY\s+[\w.]+(\s+(ASC|DESC))?)", RegexOptions.IgnoreCase);

        public static string ToPostgres(string sql)
        {
            return TOP.Replace(NOLOCK.Replace(sql, string.Empty), "SELECT $2 LIMIT $1");
        }

        public void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
        {
            command.CommandText = ToPostgres(command.CommandText);
        }

        public void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            command.CommandText = ToPostgres(command.CommandText);
        }

        public void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext)
        {
            command.CommandText = ToPostgres(command.CommandText);
        }

        public void NonQueryExecuted(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
        {
        }

        public void ReaderExecuted(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
        }

        public void ScalarExecuted(DbCommand command, DbCommandInterceptionContext<object> interceptionContext)
        {
        }
    }
}
