// Stand-in for SQL Server Management Studio's connection dialog types, which no registry serves:
// only the server types that ConnectionButtons names.
using System;

namespace Microsoft.SqlServer.Management.UI.ConnectionDlg
{
    public interface IServerType
    {
        Guid ServerType { get; }
    }

    public class SqlServerType : IServerType
    {
        public static readonly Guid ServerType = Guid.NewGuid();

        Guid IServerType.ServerType { get { return ServerType; } }
    }

    public static class OlapServerType
    {
        public static readonly Guid ServerType = Guid.NewGuid();
    }

    public static class SqlServerCeType
    {
        public static readonly Guid ServerType = Guid.NewGuid();
    }

    public static class RSType
    {
        public static readonly Guid ServerType = Guid.NewGuid();
    }
}
