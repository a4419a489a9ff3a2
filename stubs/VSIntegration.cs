// Stand-in for SQL Server Management Studio's own integration API, which no registry serves:
// only the members that ConnectionButtons calls. SSMS (here the Ssms stand-in) fills ServiceCache.
using System.Data;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

namespace Microsoft.SqlServer.Management.UI.VSIntegration
{
    public static class ServiceCache
    {
        public static DTE2 ExtensibilityModel { get; set; }

        public static IScriptFactory ScriptFactory { get; set; }
    }

    public interface IScriptFactory
    {
        void CreateNewBlankScript(ScriptType scriptType, UIConnectionInfo connectionInfo, IDbConnection connection);
    }
}

namespace Microsoft.SqlServer.Management.UI.VSIntegration.Editors
{
    public enum ScriptType
    {
        /// <summary>
        /// Only Sql here; SSMS's ScriptType has more.
        /// </summary>
        Sql
    }

    public class ScriptAndResultsEditorControl
    {
    }
}
