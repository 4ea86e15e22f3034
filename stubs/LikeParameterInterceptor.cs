// Stand-in for SQL Server: part of the MariaDB replacement (see README). MySql.Data.Entity 6.9.5
// writes string.Contains(variable) as LIKE '%p__linq__N%', the parameter's name as text; this
// interceptor turns that back into a match on the parameter's value before each command runs.
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Text.RegularExpressions;

namespace Hospital.WebService.Stubs
{
    public class LikeParameterInterceptor : IDbCommandInterceptor
    {
        static readonly Regex NamedPattern = new Regex(@"'%(p__linq__\d+)%'");

        static void Mend(DbCommand command)
        {
            command.CommandText = NamedPattern.Replace(command.CommandText, "CONCAT('%', @$1, '%')");
        }

        public void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext) { Mend(command); }
        public void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext) { Mend(command); }
        public void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext) { Mend(command); }
        public void ReaderExecuted(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext) { }
        public void NonQueryExecuted(DbCommand command, DbCommandInterceptionContext<int> interceptionContext) { }
        public void ScalarExecuted(DbCommand command, DbCommandInterceptionContext<object> interceptionContext) { }
    }
}
