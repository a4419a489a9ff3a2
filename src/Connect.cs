using System;
using Extensibility;
using EnvDTE;
using EnvDTE80;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Data.SqlClient;

using System.Data.Common;

using Microsoft.VisualStudio.CommandBars;

using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.Common;

using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

namespace ConnectionButtons
{
    #region Read me for Add-in installation and setup information.
    // When run, the Add-in wizard prepared the registry for the Add-in.
    // At a later time, if the Add-in becomes unavailable for reasons such as:
    //   1) You moved this project to a computer other than which is was originally created on.
    //   2) You chose 'Yes' when presented with a message asking if you wish to remove the Add-in.
    //   3) Registry corruption.
    // you will need to re-register the Add-in by building the ConnectionButtonSetup project
    // by right clicking the project in the Solution Explorer, then choosing install.
    #endregion

    /// <summary>The object for implementing an Add-in.</summary>
    [GuidAttribute("c1b675ed-31c4-4a58-a1c1-09d833ef9653")]
    public partial class Connect : IDTExtensibility2, IDTCommandTarget
    {
        private DTE2 applicationObject;
        private AddIn addInInstance;
        private ConnectionButtonsConfig connectionButtonsConfig;

		/// <summary>Implements the constructor for the Add-in object. Place your initialization code within this method.</summary>
		public Connect()
		{
		}


		/// <summary>Implements the OnConnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being loaded.</summary>
		/// <param term='application'>Root object of the host application.</param>
		/// <param term='connectMode'>Describes how the Add-in is being loaded.</param>
		/// <param term='addInInst'>Object representing this Add-in.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref System.Array custom)
		{
			applicationObject = (DTE2)application;
			addInInstance = (AddIn)addInInst;
			// The config loads in every connect mode, before the mode check, so Exec can read it
			// even when no commands were added in this call.
			connectionButtonsConfig = ConnectionButtonsConfig.Load();
			// Menus and commands are built only on startup or after startup loading.
			if (connectMode == ext_ConnectMode.ext_cm_Startup || connectMode == ext_ConnectMode.ext_cm_AfterStartup)
			{
				Commands2 commands = (Commands2)applicationObject.Commands;
				CommandBar menuBarCommandBar = ((CommandBars)applicationObject.CommandBars)["MenuBar"];
				CommandBarPopup toolsPopup = (CommandBarPopup)menuBarCommandBar.Controls["Tools"];
				// The new menu is placed after every existing control on the main menu bar.
				CommandBar connectionButtonsMenu = (CommandBar)commands.AddCommandBar("Connection Buttons", vsCommandBarType.vsCommandBarTypeMenu, menuBarCommandBar, menuBarCommandBar.Controls.Count + 1);
				AddButtons(connectionButtonsMenu, commands);
				AddResetButton(toolsPopup, commands);
				AddConfigButton(toolsPopup, commands);
			}
		}

        private void AddResetButton(CommandBarPopup toolsPopup,Commands2 commands)
        {
            try 
            {
                object[] contextGUIDS = new object[] { };
                Command resetCommand = commands.AddNamedCommand2(addInInstance, "ResetConnection", "Reset Connection", "Reset Connection", true, 0, ref contextGUIDS, (int)vsCommandStatus.vsCommandStatusSupported + (int)vsCommandStatus.vsCommandStatusEnabled, (int)vsCommandStyle.vsCommandStylePictAndText, vsCommandControlType.vsCommandControlTypeButton);
                if (resetCommand != null && toolsPopup != null)
                {
                   // This adds a button to the CommandBarPopup object.
                    resetCommand.AddControl(toolsPopup.CommandBar,1);
                }
            }
            catch (Exception e)
            {
                Util.Log(e);
            }
        }


        private void AddConfigButton(CommandBarPopup toolsPopup, Commands2 commands)
        {
            try
            {
                object[] contextGUIDS = new object[] { };
                Command configCommand = commands.AddNamedCommand2(addInInstance, "ConnectionButtonConfig", "Connection Button Config", "Connection Button Config", true, 0, ref contextGUIDS, (int)vsCommandStatus.vsCommandStatusSupported + (int)vsCommandStatus.vsCommandStatusEnabled, (int)vsCommandStyle.vsCommandStylePictAndText, vsCommandControlType.vsCommandControlTypeButton);
                if (configCommand != null && toolsPopup != null)
                {
                    // This adds a button to the CommandBarPopup object.
                    configCommand.AddControl(toolsPopup.CommandBar,1);
                }
            }
            catch (Exception e)
            {
                Util.Log(e);
            }
        }


        private void AddButtons(CommandBar connectionButtonsMenu, Commands2 cmd)
        {
            object[] contextGUIDS = new object[] { };
            Command dynamicCommand;

            // Ten commands, ConnectionButton1 to ConnectionButton10, are registered. Their full
            // names must match the cases in Exec. Position i+1 keeps them in index order on the
            // menu.
            for (int i = 1; i <= 10; i++)
            {
                // Each index has its own try, so a failure for one button is logged and the rest
                // are still added.
                try
                {
                    dynamicCommand = cmd.AddNamedCommand2(addInInstance, "ConnectionButton" + i.ToString(), "Connection Button " + i.ToString(), "Connection Button " + i.ToString(), true, 0, ref contextGUIDS, (int)vsCommandStatus.vsCommandStatusSupported + (int)vsCommandStatus.vsCommandStatusEnabled, (int)vsCommandStyle.vsCommandStylePictAndText, vsCommandControlType.vsCommandControlTypeButton);
                    dynamicCommand.AddControl(connectionButtonsMenu, i+1);
                }
                catch (Exception e)
                {
                    Util.Log(e);
                }
            }
        }
 
		/// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being unloaded.</summary>
		/// <param term='disconnectMode'>Describes how the Add-in is being unloaded.</param>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
        public void OnDisconnection(Extensibility.ext_DisconnectMode disconnectMode, ref System.Array custom)
        {
        }

 
		/// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface. Receives notification when the collection of Add-ins has changed.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />		
		public void OnAddInsUpdate(ref System.Array custom)
		{
		}
		/// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface. Receives notification that the host application has completed loading.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnStartupComplete(ref System.Array custom)
		{
		}

		/// <summary>Implements the OnBeginShutdown method of the IDTExtensibility2 interface. Receives notification that the host application is being unloaded.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnBeginShutdown(ref System.Array custom)
		{
		}
		
		/// <summary>Implements the QueryStatus method of the IDTCommandTarget interface. This is called when the command's availability is updated</summary>
		/// <param term='commandName'>The name of the command to determine state for.</param>
		/// <param term='neededText'>Text that is needed for the command.</param>
		/// <param term='status'>The state of the command in the user interface.</param>
		/// <param term='commandText'>Text requested by the neededText parameter.</param>
		/// <seealso class='Exec' />
		public void QueryStatus(string commandName, vsCommandStatusTextWanted neededText, ref vsCommandStatus status, ref object commandText)
		{
            if(neededText == vsCommandStatusTextWanted.vsCommandStatusTextWantedNone)
			{
                // Every command of this add-in has a full name starting with "ConnectionButtons.",
                // so this matches them all. Status is set only when no text is requested.
                if (commandName.Contains("ConnectionButtons"))
				{
					status = vsCommandStatus.vsCommandStatusSupported|vsCommandStatus.vsCommandStatusEnabled;
				}
			}
		}

		/// <summary>Implements the Exec method of the IDTCommandTarget interface. This is called when the command is invoked.</summary>
		/// <param term='commandName'>The name of the command to execute.</param>
		/// <param term='executeOption'>Describes how the command should be run.</param>
		/// <param term='varIn'>Parameters passed from the caller to the command handler.</param>
		/// <param term='varOut'>Parameters passed from the command handler to the caller.</param>
		/// <param term='handled'>Informs the caller if the command was handled or not.</param>
		/// <seealso class='Exec' />
		public void Exec(string commandName, vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled)
		{
			// Commands not run as the default action, or not belonging to this add-in, stay
			// unhandled.
			handled = false;
			if(executeOption == vsCommandExecOption.vsCommandExecOptionDoDefault)
			{
                switch (commandName)
                { 
                    case "ConnectionButtons.Connect.ConnectionButton1":
                        OpenNewConnection(1);
                        break;
                    case "ConnectionButtons.Connect.ConnectionButton2":
                        OpenNewConnection(2);
                        break;
                    case "ConnectionButtons.Connect.ConnectionButton3":
                        OpenNewConnection(3);
                        break;
                    case "ConnectionButtons.Connect.ConnectionButton4":
                        OpenNewConnection(4);
                        break;
                    case "ConnectionButtons.Connect.ConnectionButton5":
                        OpenNewConnection(5);
                        break;
                    case "ConnectionButtons.Connect.ConnectionButton6":
                        OpenNewConnection(6);
                        break;
                    case "ConnectionButtons.Connect.ConnectionButton7":
                        OpenNewConnection(7);
                        break;
                    case "ConnectionButtons.Connect.ConnectionButton8":
                        OpenNewConnection(8);
                        break;
                    case "ConnectionButtons.Connect.ConnectionButton9":
                        OpenNewConnection(9);
                        break;
                    case "ConnectionButtons.Connect.ConnectionButton10":
                        OpenNewConnection(10);
                        break;
                }
                if (commandName == "ConnectionButtons.Connect.ConnectionButtonConfig")
                {
                    // The dialog gets the same config instance that OpenNewConnection reads. It is
                    // modal, so Exec returns only after it closes.
                    ConfigForm config = new ConfigForm(connectionButtonsConfig);
                    config.ShowDialog();
                }
                if (commandName == "ConnectionButtons.Connect.ResetConnection")
                {
                    ResetConnection();
                }


				// Any command name containing "ConnectionButtons" is reported as handled, even one
				// that matched no case above.
				if(commandName.Contains("ConnectionButtons"))
				{
					handled = true;
					return;
				}
			}
		}

        private void ResetConnection()
        {
            Document doc = ServiceCache.ExtensibilityModel.ActiveDocument;
            if (doc == null)
            {
                return;
            }
            try
            {
                ScriptAndResultsEditorControl edt = (ScriptAndResultsEditorControl)(object)doc;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }
        private void OpenNewConnection(int buttonIndex)
        {
            try
            {
                // buttonIndex is 1-based, matching the command names.
                UIConnectionInfo ci = GetUIConnectionInfoFromConnectionString(GetConnStringFromConfig(buttonIndex), new Microsoft.SqlServer.Management.UI.ConnectionDlg.SqlServerType());
                // The color is applied before the server check, so a bad color or server type
                // fails even for an unconfigured button.
                SetCustomConnectionColor(ci, GetColorFromConfig(buttonIndex));

                // With no server configured, the settings dialog opens for this button. After OK
                // the method runs again and re-reads the config, so the dialog keeps reopening
                // until a server is entered or the dialog is cancelled.
                if (string.IsNullOrEmpty(ci.ServerName))
                {

                    ConfigForm config = new ConfigForm(connectionButtonsConfig, buttonIndex);
                    if (config.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    else
                    {
                        OpenNewConnection(buttonIndex);
                        return;
                    }
                }
                // Opens a new blank SQL query window bound to the built connection.
                ServiceCache.ScriptFactory.CreateNewBlankScript(ScriptType.Sql, ci, null);
            }
            catch ( Exception e)
            {
               // Errors are both shown to the user and logged, and nothing is opened.
               MessageBox.Show("Err !!" + e.Message);
                Util.Log(e);
            }
        }

        private static void SetCustomConnectionColor(UIConnectionInfo ci, Color customColorValue)
        {

            // An unset Color (Color.Empty) and fully transparent black both give an ARGB of 0, so
            // an unconfigured button keeps the default connection color. This check also runs
            // before the server type check, so a 0 color never throws.
            if (customColorValue.ToArgb() == 0)
            {
                return;
            }

            // The caller here always builds ci with SqlServerType, so this throws only if a
            // non-SQL server type is passed in.
            if (ci.ServerType != SqlServerType.ServerType)
            {
                throw new InvalidOperationException();
            }

            // This is a work-arond to set the color that SOM provided
            ci.AdvancedOptions["CUSTOM_CONNECTION_COLOR"] = customColorValue.ToArgb().ToString(System.Globalization.CultureInfo.InvariantCulture);
            // This lets SOM know to use the custom color choice
            ci.AdvancedOptions["USE_CUSTOM_CONNECTION_COLOR"] = true.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        private string GetConnStringFromConfig(int buttonIndex)
        {
            // Values are inserted as they are, so "srv" and "db" give "Data Source=srv;Initial
            // Catalog=db;Integrated Security=SSPI". A ';' or '=' inside a value changes how the
            // string is split into keys.
            if (connectionButtonsConfig.GetWindowsAuth(buttonIndex))
            {
                return "Data Source=" + connectionButtonsConfig.GetDataSource(buttonIndex) +
                    ";Initial Catalog=" + connectionButtonsConfig.GetInitialCatalog(buttonIndex) +
                    ";Integrated Security=SSPI";
            }
            else
            {
                return "Data Source=" + connectionButtonsConfig.GetDataSource(buttonIndex) +
                ";Initial Catalog=" + connectionButtonsConfig.GetInitialCatalog(buttonIndex) +
                ";User ID=" + connectionButtonsConfig.GetUserID(buttonIndex) +
                ";Password=" + connectionButtonsConfig.GetPassword(buttonIndex);
            }
        }

        private Color GetColorFromConfig(int buttonIndex)
        {
            return connectionButtonsConfig.GetColor(buttonIndex);
        }

        #region Atomic methods that can be used by themselves.
        /// <param name="connectionString">A sql connection string.</param>
        /// <returns>UIConnectionInfo object</returns>
        public static UIConnectionInfo GetUIConnectionInfoFromConnectionString(string connectionString, IServerType connDlgServerType)
        {
            UIConnectionInfo ci = new UIConnectionInfo();
            ci.ServerType = connDlgServerType.ServerType;

            // Windows authentication is the default before any key is read. "uid", "user id" and
            // "password" switch to SQL authentication. "trusted_connection" and "integrated
            // security" switch back whatever their value, so the last of these keys in the string
            // decides.
            SetWindowsAuthentication(ci, true);

            if (!string.IsNullOrEmpty(connectionString))
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                builder.ConnectionString = connectionString;

                foreach (string key in builder.Keys)
                {
                    // Values parsed from a connection string are strings, so this cast holds for
                    // every key.
                    string oVal = (string)builder[key];

                    // Keys are lowercased only for matching. The default branch stores the key as
                    // it was written.
                    switch (key.ToLower())
                    {
                        case "server":
                        case "data source":
                        case "address":
                            ci.ServerName = oVal;
                            break;
                        case "application name":
                            ci.ApplicationName = oVal;
                            break;
                        case "uid":
                        case "userid":
                        case "user id":
                            ci.UserName = oVal;
                            SetWindowsAuthentication(ci, false);
                            break;
                        case "password":
                            ci.Password = oVal;
                            SetWindowsAuthentication(ci, false);
                            break;
                        case "authtype":
                            // int.Parse throws FormatException for a non-numeric value. The
                            // exception ends parsing and reaches the caller's handler.
                            ci.AuthenticationType = int.Parse(oVal, CultureInfo.InvariantCulture);
                            break;
                        case "trusted_connection":
                        case "integrated security":
                            SetWindowsAuthentication(ci, true);
                            break;
                        case "database":
                        case "initial catalog":
                            SetDatabaseName(ci, oVal);
                            break;
                        case "timeout":
                            SetExecutionTimeout(ci, int.Parse(oVal, CultureInfo.InvariantCulture));
                            break;
                        case "connect timeout":
                        case "connection timeout":
                            SetConnectionTimeout(ci, int.Parse(oVal, CultureInfo.InvariantCulture));
                            break;
                        case "packet size":
                            // SetPacketSize throws for a negative size or a non-SQL server type.
                            // Either error aborts the whole parse.
                            SetPacketSize(ci, int.Parse(oVal, CultureInfo.InvariantCulture));
                            break;
                        case "encrypt":
                        case "use encryption for data":
                            // Accepts "yes"/"no" in any case, otherwise anything bool.Parse
                            // accepts. Any other value throws FormatException.
                            SetEncryptConnection(ci, BooleanParser(oVal));
                            break;
                        case "net":
                            SetConnectionProtocol(ci, oVal);
                            break;
                        case "max database size":
                            ci.AdvancedOptions.Set("MAX_DATABASE_SIZE", oVal);
                            break;
                        case "default lock escalation":
                            ci.AdvancedOptions.Set("DEFAULT_LOCK_ESCALATION", oVal);
                            break;
                        default:
                            //add unknown attribute
                            ci.AdvancedOptions.Set(key, oVal);
                            break;
                    }
                }
            }

            return ci;
        }



        /// <summary>
        /// Every OLAP, Analysis and Reporting Services branch guarded by this call is skipped while
        /// it returns false.
        /// </summary>
        public static bool AreExtendedFeaturesAvailable()
        {
            return false;
        }

        //
        //if ci.ServerType is default ConnectionDlg.SqlServerType.ServerType or if it is ConnectionDlg.OlapServerType.ServerType then an enable value of true with set the AuthenticationType to 0 (Windows NT authentication) and an enable value of false with set the AuthenticationType to 1 (SQL Server authentication)
        //if ci.ServerType is ConnectionDlg.SqlServerCeType.ServerType then an enable value of true and false both set the AuthenticationType to 2 (no authentication)
        /// <param name="ci">UIConnectionInfo object</param>
        public static void SetWindowsAuthentication(UIConnectionInfo ci, bool enable)
        {
            // int.MinValue marks "no value chosen". It is assigned only if extended features are
            // on and the server type matches none of the three checks.
            int winVal = int.MinValue;
            int sqlVal = int.MinValue;
            if (ci.ServerType == SqlServerType.ServerType)
            {
                winVal = 0;
                sqlVal = 1;
            }
            else
            {
                // AreExtendedFeaturesAvailable always returns false, so for any non-SQL server
                // type AuthenticationType is left untouched.
                if (!AreExtendedFeaturesAvailable())
                {
                    return;
                }

                if (ci.ServerType == OlapServerType.ServerType)
                {
                    winVal = 0;
                    sqlVal = 1;
                }
                else
                {
                    if (ci.ServerType == SqlServerCeType.ServerType)
                    {
                        winVal = sqlVal = 2;
                    }
                }
            }

            ci.AuthenticationType = enable ? winVal : sqlVal;
        }
 


        // Sets the database name.
        /// <param name="ci">UIConnectionInfo object</param>
        /// <param name="dbName"> The database name</param>
        public static void SetDatabaseName(UIConnectionInfo ci, string dbName)
        {
            // SQL Server CE connections never get a database name.
            if (ci.ServerType == SqlServerCeType.ServerType)
            {
                return;
            }
            else
            {
                if (ci.ServerType == SqlServerType.ServerType)
                {
                    ci.AdvancedOptions["DATABASE"] = dbName;
                }
                else
                {
                    if (!AreExtendedFeaturesAvailable())
                    {
                        return;
                    }

                    if (ci.ServerType == OlapServerType.ServerType)
                    {
                        ci.AdvancedOptions["DATABASE"] = dbName;
                    }
                    else
                    {
                        if (ci.ServerType == RSType.ServerType)
                        {
                            ci.AdvancedOptions["DATABASE"] = dbName;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets the SQL command execution timeout in seconds.
        /// </summary>
        public static void SetExecutionTimeout(UIConnectionInfo ci, int timeout)
        {
            // This is for SQLClient protocal for SQL Server Management.
            if (ci.ServerType == SqlServerType.ServerType || ci.ServerType == SqlServerCeType.ServerType)
            {
                ci.AdvancedOptions["EXEC_TIMEOUT"] = timeout.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                if (!AreExtendedFeaturesAvailable())
                {
                    return;
                }

                if (ci.ServerType == OlapServerType.ServerType || ci.ServerType == RSType.ServerType)
                {
                    ci.AdvancedOptions["EXEC_TIMEOUT"] = timeout.ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Sets the connection timeout in seconds.
        /// </summary>
        public static void SetConnectionTimeout(UIConnectionInfo ci, int timeout)
        {
            // This is for SQLClient protocal for SQL Server Management.
            if (ci.ServerType == SqlServerType.ServerType || ci.ServerType == SqlServerCeType.ServerType)
            {
                ci.AdvancedOptions["CONNECTION_TIMEOUT"] = timeout.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                if (!AreExtendedFeaturesAvailable())
                {
                    return;
                }

                if (ci.ServerType == OlapServerType.ServerType || ci.ServerType == RSType.ServerType)
                {
                    ci.AdvancedOptions["CONNECTION_TIMEOUT"] = timeout.ToString(CultureInfo.InvariantCulture);
                }
            }


        }
        /// <param name="ci">The UIConnectionInfo object</param>
        /// <param name="packetSize">packetSize value.</param>
        public static void SetPacketSize(UIConnectionInfo ci, int packetSize)
        {
            if (packetSize < 0)
            {
                throw new ArgumentOutOfRangeException("packetSize");
            }

            if (ci.ServerType != SqlServerType.ServerType)
            {
                throw new InvalidOperationException("ci");
            }

            ci.AdvancedOptions["PACKET_SIZE"] = packetSize.ToString(CultureInfo.InvariantCulture);
        }
        /// <param name="ci">The UIConnectionInfo object</param>
        /// <param name="encryptValue">
        /// Whether the connection is encrypted.
        /// </param>
        public static void SetEncryptConnection(UIConnectionInfo ci, bool encryptValue)
        {
            if (ci.ServerType == SqlServerType.ServerType)
            {
                ci.AdvancedOptions["ENCRYPT_CONNECTION"] = encryptValue.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                if (AreExtendedFeaturesAvailable() && ci.ServerType == OlapServerType.ServerType)
                {
                    ci.AdvancedOptions["ENCRYPT_CONNECTION"] = encryptValue.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    // With extended features off, every non-SQL type lands here. Reporting
                    // Services stores ALWAYS_USE_SSL, and any other type, OLAP included, throws.
                    if (ci.ServerType != RSType.ServerType)
                    {
                        throw new InvalidOperationException();
                    }

                    ci.AdvancedOptions["ALWAYS_USE_SSL"] = encryptValue.ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        /// <param name="ci">The UIConnectionInfo object</param>
        /// <param name="protocol">The name of the network protocol.</param>
        public static void SetConnectionProtocol(UIConnectionInfo ci, string protocol)
        {
            SetConnectionProtocol(ci, GetConnectionProtocol(protocol));
        }

        /// <param name="ci">The UIConnectionInfo object</param>
        /// <param name="protocol">Network protocol.</param>
        public static void SetConnectionProtocol(UIConnectionInfo ci, NetworkProtocol protocol)
        {
            // Protocols are applied only to SQL Server connections. Other server types ignore the
            // value.
            if (ci.ServerType == SqlServerType.ServerType)
            {
                switch (protocol)
                {
                    case NetworkProtocol.TcpIp:
                        ci.AdvancedOptions["PROTOCOL"] = "DBMSSOCN";
                        break;
                    case NetworkProtocol.NamedPipes:
                        ci.AdvancedOptions["PROTOCOL"] = "DBNMPNTW";
                        break;
                    case NetworkProtocol.Multiprotocol:
                        ci.AdvancedOptions["PROTOCOL"] = "DBMSRPCN";
                        break;
                    case NetworkProtocol.AppleTalk:
                        ci.AdvancedOptions["PROTOCOL"] = "DBMSADSN";
                        break;
                    case NetworkProtocol.BanyanVines:
                        ci.AdvancedOptions["PROTOCOL"] = "DBMSVINN";
                        break;
                    case NetworkProtocol.Via:
                        ci.AdvancedOptions["PROTOCOL"] = "DBMSGNET";
                        break;
                    case NetworkProtocol.SharedMemory:
                        ci.AdvancedOptions["PROTOCOL"] = "DBMSIPCN";
                        break;
                    case NetworkProtocol.NWLinkIpxSpx:
                        ci.AdvancedOptions["PROTOCOL"] = "DBMSSPXN";
                        break;
                    case NetworkProtocol.NotSpecified:
                        // Unknown protocol names map to NotSpecified, so a "net" key with an
                        // unrecognised value clears any protocol set earlier.
                        if (ci.AdvancedOptions.Get("PROTOCOL") != null)
                        {
                            ci.AdvancedOptions.Remove("PROTOCOL");
                        }

                        break;
                }
            }
        }

        /// <param name="protocolName">The case-insensitive name of the connection protocol.</param>
        /// <returns>The NetworkProtocol value corresponds to the protocol name.</returns>
        public static NetworkProtocol GetConnectionProtocol(string protocolName)
        {
            if (protocolName != null)
            {
                // Matching ignores case and surrounding spaces. A null name gives NotSpecified.
                switch (protocolName.ToUpper(CultureInfo.InvariantCulture).Trim())
                {
                    case "DBNMPNTW":
                        return NetworkProtocol.NamedPipes;
                    case "DBMSRPCN":
                        return NetworkProtocol.Multiprotocol;
                    case "DBMSADSN":
                        return NetworkProtocol.AppleTalk;
                    case "DBMSGNET":
                        return NetworkProtocol.Via;
                    case "DBMSLPCN":
                        return NetworkProtocol.SharedMemory;
                    case "DBMSSPXN":
                        return NetworkProtocol.NWLinkIpxSpx;
                    case "DBMSSOCN":
                        return NetworkProtocol.TcpIp;
                    case "DBMSVINN":
                        return NetworkProtocol.BanyanVines;
                }
            }

            return NetworkProtocol.NotSpecified;
        }

        #endregion

        static bool BooleanParser(string value)
        {
            switch (value.ToLower())
            {
                case "yes":
                    return true;
                case "no":
                    return false;
                default:
                    return bool.Parse(value);
            }
        }
    }
}
