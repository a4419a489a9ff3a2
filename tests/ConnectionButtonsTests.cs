using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ConnectionButtons;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using SsmsStandIn;
using Xunit;

// Each test loads the add-in into the SSMS stand-in, with the settings in a new folder of its own.
public class ConnectionButtonsTests
{
    private readonly Ssms ssms = new Ssms();

    public ConnectionButtonsTests()
    {
        // Each test instance gets its own unique folder under the temp path. .NET on Unix derives
        // the ApplicationData folder, which ConnectionButtonsConfig.Folder builds on, from
        // XDG_CONFIG_HOME. As a result, each test starts with no saved settings.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
    }

    private static string[] Texts(Bar menu)
    {
        // The cast throws if a menu holds a submenu, so only menus made of commands are passed.
        return menu.Items.Cast<Cmd>().Select(c => c.ButtonText).ToArray();
    }

    // Runs act on the Connection Button Config dialog once the add-in has opened it.
    private static void OnDialog(Action<Control.ControlCollection> act)
    {
        // A Windows Forms timer ticks on the UI message loop, which the modal dialog keeps running
        // while the add-in waits in ShowDialog. That lets the test reach the open form.
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            ConfigForm form = Application.OpenForms.OfType<ConfigForm>().FirstOrDefault();
            if (form != null)
            {
                // Stopped before act, so act runs once even if it pumps messages.
                timer.Stop();
                act(form.Controls);
            }
        };
        timer.Start();
    }

    [Fact]
    public void LoadingBuildsTheMenus()
    {
        ssms.Load(new Connect());

        Bar tools = (Bar)ssms.MenuBar.Items[0], buttons = (Bar)ssms.MenuBar.Items[1];
        Assert.Equal(new[] { "Connection Button Config", "Reset Connection" }, Texts(tools));
        Assert.Equal("Connection Buttons", buttons.Name);
        Assert.Equal(Enumerable.Range(1, 10).Select(i => "Connection Button " + i), Texts(buttons));
        Assert.All(tools.Items.Concat(buttons.Items).Cast<Cmd>(), c =>
            Assert.Equal(vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled, ssms.Status(c.Name)));
    }

    [Fact]
    public void ButtonsOpenQueryWindowsOnTheirSavedConnections()
    {
        ConnectionButtonsConfig config = new ConnectionButtonsConfig();
        // Buttons[1] is Connection Button 2, since the array counts from 0.
        config.Buttons[1] = new ConnectionButton { DataSource = "sales", InitialCatalog = "Orders", UserID = "clerk", Password = "pass-word", WindowsAuth = false, Color = Color.Red.ToArgb() };
        config.Buttons[2] = new ConnectionButton { DataSource = "hr", InitialCatalog = "Staff" };
        config.Save();
        // The password is saved only in encrypted form.
        Assert.DoesNotContain("pass-word", File.ReadAllText(Path.Combine(ConnectionButtonsConfig.Folder, "ConnectionButtons.xml")));
        ssms.Load(new Connect());

        Assert.True(ssms.Click("ConnectionButton2"));
        Assert.True(ssms.Click("ConnectionButton3"));

        UIConnectionInfo sql = ssms.QueryWindows[0], windows = ssms.QueryWindows[1];
        // SQL authentication shows as AuthenticationType 1, and the colour is passed as its ARGB
        // number in text form.
        Assert.Equal(new object[] { "sales", "Orders", "clerk", "pass-word", 1, Color.Red.ToArgb().ToString() },
            new object[] { sql.ServerName, sql.AdvancedOptions["DATABASE"], sql.UserName, sql.Password, sql.AuthenticationType, sql.AdvancedOptions["CUSTOM_CONNECTION_COLOR"] });
        // Defaults: WindowsAuth true gives type 0, and colour 0 gives no colour option at all.
        Assert.Equal(new object[] { "hr", "Staff", "", 0, null },
            new object[] { windows.ServerName, windows.AdvancedOptions["DATABASE"], windows.UserName, windows.AuthenticationType, windows.AdvancedOptions["CUSTOM_CONNECTION_COLOR"] });
    }

    [Fact]
    public void ConnectionStringRules()
    {
        UIConnectionInfo ci = Connect.GetUIConnectionInfoFromConnectionString(
            "Address=srv;Database=db;uid=u;Password=p;Connect Timeout=5;Timeout=7;Packet Size=4096;Encrypt=yes;Net=dbnmpntw;Flavour=x", new SqlServerType());
        // Aliases map onto fixed names: Address to server, uid to user, Timeout to EXEC_TIMEOUT.
        // Encrypt=yes becomes "True", the Net value is upper-cased, and the unknown key Flavour
        // passes through unchanged.
        Assert.Equal(new object[] { "srv", "db", "u", "p", 1, "5", "7", "4096", "True", "DBNMPNTW", "x" },
            new object[] { ci.ServerName, ci.AdvancedOptions["DATABASE"], ci.UserName, ci.Password, ci.AuthenticationType, ci.AdvancedOptions["CONNECTION_TIMEOUT"],
                ci.AdvancedOptions["EXEC_TIMEOUT"], ci.AdvancedOptions["PACKET_SIZE"], ci.AdvancedOptions["ENCRYPT_CONNECTION"], ci.AdvancedOptions["PROTOCOL"], ci.AdvancedOptions["Flavour"] });

        ci = Connect.GetUIConnectionInfoFromConnectionString("User ID=u;Trusted_Connection=true;Application Name=app;Use Encryption for Data=no;Net=none", new SqlServerType());
        // Trusted_Connection=true gives Windows authentication (0) even with a User ID, and
        // Net=none sets no protocol.
        Assert.Equal(new object[] { 0, "app", "False", null }, new object[] { ci.AuthenticationType, ci.ApplicationName, ci.AdvancedOptions["ENCRYPT_CONNECTION"], ci.AdvancedOptions["PROTOCOL"] });

        // A negative packet size is rejected.
        Assert.Throws<ArgumentOutOfRangeException>(() => Connect.GetUIConnectionInfoFromConnectionString("Packet Size=-1", new SqlServerType()));
    }

    [Fact]
    public void ButtonWithNoServerOpensTheDialogOnItAndConnectsAfterOK()
    {
        ssms.Load(new Connect());
        OnDialog(controls =>
        {
            // The dialog opened on button 4 because it has no server. Switching to entry 4 (button
            // 5) keeps "new4" in button 4's copy. OK then keeps "new5" in button 5's copy and
            // saves both.
            controls["dataSourceTextBox"].Text = "new4";
            ((ComboBox)controls["buttonComboBox"]).SelectedIndex = 4;
            controls["dataSourceTextBox"].Text = "new5";
            ((Button)controls["okButton"]).PerformClick();
        });

        Assert.True(ssms.Click("ConnectionButton4"));

        // After OK, the click still connects, using the new server.
        Assert.Equal("new4", ssms.QueryWindows.Single().ServerName);
        ConnectionButtonsConfig saved = ConnectionButtonsConfig.Load();
        Assert.Equal(new[] { "new4", "new5" }, new[] { saved.GetDataSource(4), saved.GetDataSource(5) });
    }

    [Fact]
    public void CancelInTheDialogLeavesTheSettings()
    {
        ConnectionButtonsConfig config = new ConnectionButtonsConfig();
        config.Buttons[0].DataSource = "kept";
        config.Save();
        ssms.Load(new Connect());
        OnDialog(controls =>
        {
            controls["dataSourceTextBox"].Text = "changed";
            ((Button)controls["cancelButton"]).PerformClick();
        });

        // Cancel closes the dialog without okButton_Click, so nothing is saved.
        Assert.True(ssms.Click("ConnectionButtonConfig"));
        ssms.Click("ConnectionButton1");

        Assert.Equal("kept", ssms.QueryWindows.Single().ServerName);
        Assert.Equal("kept", ConnectionButtonsConfig.Load().GetDataSource(1));
    }

    [Fact]
    public void ResetConnectionWithNoActiveDocumentDoesNothing()
    {
        ssms.Load(new Connect());

        Assert.True(ssms.Click("ResetConnection"));
        Assert.Empty(ssms.QueryWindows);
    }
}
