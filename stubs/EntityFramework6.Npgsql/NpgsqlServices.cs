// Stands in for the EntityFramework6.Npgsql package, which is not served here: an Entity Framework 6
// provider for PostgreSQL over Npgsql, with only the members that SPCAnalysisWeb's jobs reach.
namespace Npgsql
{
  using System;
  using System.Collections.Generic;
  using System.Data.Common;
  using System.Data.Entity.Core.Common;
  using System.Data.Entity.Core.Common.CommandTrees;
  using System.Data.Entity.Core.Metadata.Edm;
  using System.Data.Entity.Infrastructure;
  using System.Data.Entity.Infrastructure.DependencyResolution;
  using System.Linq;
  using System.Threading;
  using System.Threading.Tasks;
  using System.Xml;

  /// <summary>
  /// The manifest token is ignored in this stub, so every server version gets the same manifest,
  /// unlike the package, whose manifest is built from the token.
  /// </summary>
  public class NpgsqlServices : DbProviderServices
  {
    public static readonly NpgsqlServices Instance = new NpgsqlServices();

    NpgsqlServices()
    {
      // Npgsql has no MARS: the service lazy-loads while a query's results are read, so EF must buffer them.
      AddDependencyResolver(new ExecutionStrategyResolver<BufferingStrategy>("Npgsql", null, () => new BufferingStrategy()));
    }

    protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
    {
      NpgsqlCommand command = new NpgsqlCommand();
      foreach(KeyValuePair<string, TypeUsage> parameter in commandTree.Parameters)
        command.Parameters.Add(new NpgsqlParameter { ParameterName = parameter.Key });
      command.CommandText = new SqlGenerator(command).Generate(commandTree);
      return CreateCommandDefinition(command);
    }

    protected override string GetDbProviderManifestToken(DbConnection connection)
    {
      connection.Open();
      try
      {
        return connection.ServerVersion;
      }
      finally
      {
        connection.Close();
      }
    }

    protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
    {
      return new NpgsqlProviderManifest();
    }
  }

  // Reports retries, so that EF reads each result whole before the next command, and runs each operation once.
  // (A DbExecutionStrategy subclass would not do: EF 6.4 asks it again inside Execute, where it answers false.)
  class BufferingStrategy : IDbExecutionStrategy
  {
    public bool RetriesOnFailure
    {
      get { return true; }
    }

    public void Execute(Action operation)
    {
      operation();
    }

    public TResult Execute<TResult>(Func<TResult> operation)
    {
      return operation();
    }

    public Task ExecuteAsync(Func<Task> operation, CancellationToken cancellationToken)
    {
      return operation();
    }

    public Task<TResult> ExecuteAsync<TResult>(Func<Task<TResult>> operation, CancellationToken cancellationToken)
    {
      return operation();
    }
  }

  class NpgsqlProviderManifest : DbXmlEnabledProviderManifest
  {
    public NpgsqlProviderManifest() : base(XmlReader.Create(typeof(NpgsqlProviderManifest).Assembly.GetManifestResourceStream("NpgsqlProviderManifest.xml")))
    {
    }

    public override TypeUsage GetEdmType(TypeUsage storeType)
    {
      return TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind));
    }

    public override TypeUsage GetStoreType(TypeUsage edmType)
    {
      // This stub throws here, unlike the package, which maps each model type to a PostgreSQL
      // store type.
      throw new NotSupportedException("GetStoreType");
    }

    protected override XmlReader GetDbInformation(string informationType)
    {
      // This stub throws for every kind of provider information, such as the store schema
      // definition and mapping, which the package returns.
      throw new NotSupportedException(informationType);
    }
  }

  // Writes PostgreSQL for the command trees that EF gives: each relational expression is a SELECT aliased by its
  // variable, and a join names its columns "variable.column" so that nested property references find them.
  class SqlGenerator
  {
    static readonly Dictionary<DbExpressionKind, string> Operators = new Dictionary<DbExpressionKind, string>
    {
      { DbExpressionKind.Equals, " = " }, { DbExpressionKind.NotEquals, " <> " },
      { DbExpressionKind.LessThan, " < " }, { DbExpressionKind.LessThanOrEquals, " <= " },
      { DbExpressionKind.GreaterThan, " > " }, { DbExpressionKind.GreaterThanOrEquals, " >= " },
      { DbExpressionKind.And, " AND " }, { DbExpressionKind.Or, " OR " }
    };

    readonly NpgsqlCommand command;

    public SqlGenerator(NpgsqlCommand command)
    {
      this.command = command;
    }

    public string Generate(DbCommandTree tree)
    {
      if(tree is DbQueryCommandTree query)
        return Select(query.Query);
      // Only query and insert trees are written in this stub; the package also generates UPDATE,
      // DELETE and function commands, where this throws.
      if(!(tree is DbInsertCommandTree insert))
        throw new NotSupportedException(tree.CommandTreeKind.ToString());
      List<DbSetClause> set = insert.SetClauses.Cast<DbSetClause>().ToList();
      string sql = "INSERT INTO " + Table(insert.Target.Expression) + " AS " + Quote(insert.Target.VariableName)
        + " (" + string.Join(", ", set.Select(c => Quote(((DbPropertyExpression)c.Property).Property.Name))) + ")"
        + " VALUES (" + string.Join(", ", set.Select(c => Sql(c.Value))) + ")";
      return insert.Returning == null ? sql : sql + " RETURNING " + Projection((DbNewInstanceExpression)insert.Returning);
    }

    string Select(DbExpression e)
    {
      switch(e.ExpressionKind)
      {
        case DbExpressionKind.Scan:
          return "SELECT * FROM " + Table(e);
        case DbExpressionKind.Filter:
          DbFilterExpression filter = (DbFilterExpression)e;
          return "SELECT * FROM " + From(filter.Input) + " WHERE " + Sql(filter.Predicate);
        case DbExpressionKind.Project:
          DbProjectExpression project = (DbProjectExpression)e;
          return "SELECT " + Projection((DbNewInstanceExpression)project.Projection) + " FROM " + From(project.Input);
        case DbExpressionKind.InnerJoin:
        case DbExpressionKind.LeftOuterJoin:
          DbJoinExpression join = (DbJoinExpression)e;
          IEnumerable<string> columns = new[] { join.Left, join.Right }.SelectMany(b => Columns(b.VariableType.EdmType)
            .Select(c => Quote(b.VariableName) + "." + Quote(c) + " AS " + Quote(b.VariableName + "." + c)));
          return "SELECT " + string.Join(", ", columns) + " FROM " + From(join.Left)
            + (e.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN " : " LEFT OUTER JOIN ")
            + From(join.Right) + " ON " + Sql(join.JoinCondition);
        case DbExpressionKind.NewInstance:
          return "SELECT " + string.Join(", ", ((DbNewInstanceExpression)e).Arguments.Select(Sql));
        // Only the cases above are handled here; the package also writes kinds such as sort, limit
        // and group by, which this stub rejects.
        default:
          throw new NotSupportedException(e.ExpressionKind.ToString());
      }
    }

    string Sql(DbExpression e)
    {
      string op;
      if(Operators.TryGetValue(e.ExpressionKind, out op))
        return "(" + Sql(((DbBinaryExpression)e).Left) + op + Sql(((DbBinaryExpression)e).Right) + ")";
      switch(e.ExpressionKind)
      {
        case DbExpressionKind.Property:
          string path = ((DbPropertyExpression)e).Property.Name;
          DbExpression instance = ((DbPropertyExpression)e).Instance;
          for(; instance is DbPropertyExpression inner; instance = inner.Instance)
            path = inner.Property.Name + "." + path;
          return Quote(((DbVariableReferenceExpression)instance).VariableName) + "." + Quote(path);
        case DbExpressionKind.ParameterReference:
          return "@" + ((DbParameterReferenceExpression)e).ParameterName;
        case DbExpressionKind.Constant:
          string name = "c" + command.Parameters.Count;
          command.Parameters.AddWithValue(name, ((DbConstantExpression)e).Value);
          return "@" + name;
        case DbExpressionKind.Null:
          return "NULL";
        case DbExpressionKind.Not:
          return "NOT (" + Sql(((DbNotExpression)e).Argument) + ")";
        case DbExpressionKind.IsNull:
          return "(" + Sql(((DbIsNullExpression)e).Argument) + " IS NULL)";
        case DbExpressionKind.IsEmpty:
          return "NOT EXISTS (" + Select(((DbIsEmptyExpression)e).Argument) + ")";
        case DbExpressionKind.Case:
          DbCaseExpression c = (DbCaseExpression)e;
          return "CASE" + string.Concat(c.When.Select((w, i) => " WHEN " + Sql(w) + " THEN " + Sql(c.Then[i])))
            + " ELSE " + Sql(c.Else) + " END";
        default:
          throw new NotSupportedException(e.ExpressionKind.ToString());
      }
    }

    string From(DbExpressionBinding binding)
    {
      return "(" + Select(binding.Expression) + ") AS " + Quote(binding.VariableName);
    }

    string Projection(DbNewInstanceExpression row)
    {
      return string.Join(", ", ((RowType)row.ResultType.EdmType).Properties.Select((p, i) => Sql(row.Arguments[i]) + " AS " + Quote(p.Name)));
    }

    static string Table(DbExpression scan)
    {
      EntitySetBase set = ((DbScanExpression)scan).Target;
      return Quote(set.Schema) + "." + Quote(set.Table ?? set.Name);
    }

    static IEnumerable<string> Columns(EdmType type)
    {
      return ((StructuralType)type).Members.SelectMany(m => m.TypeUsage.EdmType is PrimitiveType
        ? new[] { m.Name } : Columns(m.TypeUsage.EdmType).Select(c => m.Name + "." + c));
    }

    static string Quote(string name)
    {
      return "\"" + name.Replace("\"", "\"\"") + "\"";
    }
  }
}
