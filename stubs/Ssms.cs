// Stand-in for the SQL Server Management Studio shell, a host program that is not rebuilt here.
// It loads an add-in, hands it the DTE2, Commands2, CommandBars and AddIn objects it calls, runs the
// commands a user clicks, and opens each query window as one printed line. The shell's COM interfaces
// are DispatchProxy objects that answer only the members the add-in calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using EnvDTE;
using EnvDTE80;
using Extensibility;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.VisualStudio.CommandBars;

namespace SsmsStandIn
{
    /// <summary>A shell COM interface, answered by the public method of the same name on a plain object.</summary>
    public class Stand : DispatchProxy
    {
        public object Target { get; private set; }

        public static T For<T>(object target)
        {
            T proxy = Create<T, Stand>();
            ((Stand)(object)proxy).Target = target;
            return proxy;
        }

        protected override object Invoke(MethodInfo method, object[] args)
        {
            MethodInfo answer = Target.GetType().GetMethod(method.Name);
            if (answer == null)
            {
                throw new NotImplementedException(method.DeclaringType.Name + "." + method.Name);
            }
            return answer.Invoke(Target, args);
        }
    }

    /// <summary>A menu: its CommandBar, its CommandBarControls and the CommandBarPopup that opens it.</summary>
    public class Bar
    {
        public readonly string Name;
        public readonly List<object> Items = new List<object>();

        public Bar(string name)
        {
            Name = name;
        }

        public CommandBarControls get_Controls() { return Stand.For<CommandBarControls>(this); }

        public int get_Count() { return Items.Count; }

        public CommandBarControl get_Item(object name) { return Stand.For<CommandBarPopup>(Items.OfType<Bar>().First(b => b.Name == (string)name)); }

        public CommandBar get_CommandBar() { return Stand.For<CommandBar>(this); }

        internal void Insert(object item, int position)
        {
            Items.Insert(Math.Max(0, Math.Min(position - 1, Items.Count)), item);
        }
    }

    /// <summary>A named command and its button text.</summary>
    public class Cmd
    {
        public readonly string Name, ButtonText;

        public Cmd(string name, string buttonText)
        {
            Name = name;
            ButtonText = buttonText;
        }

        public object AddControl(object owner, int position)
        {
            ((Bar)((Stand)owner).Target).Insert(this, position);
            // Returns null, where Visual Studio's Command.AddControl returns the new
            // CommandBarControl.
            return null;
        }
    }

    /// <summary>The shell: DTE2, CommandBars, Commands2, the add-in's AddIn, and the script factory.</summary>
    public class Ssms : IScriptFactory
    {
        public readonly Bar MenuBar = new Bar("MenuBar");
        public readonly List<UIConnectionInfo> QueryWindows = new List<UIConnectionInfo>();
        public Document ActiveDocument;
        private IDTExtensibility2 addIn;

        public Ssms()
        {
            MenuBar.Items.Add(new Bar("Tools"));
            ServiceCache.ExtensibilityModel = Stand.For<DTE2>(this);
            ServiceCache.ScriptFactory = this;
        }

        public void Load(IDTExtensibility2 addIn)
        {
            Array custom = new object[0];
            this.addIn = addIn;
            addIn.OnConnection(ServiceCache.ExtensibilityModel, ext_ConnectMode.ext_cm_Startup, Stand.For<AddIn>(this), ref custom);
        }

        public vsCommandStatus Status(string commandName)
        {
            vsCommandStatus status = vsCommandStatus.vsCommandStatusUnsupported;
            object text = null;
            ((IDTCommandTarget)addIn).QueryStatus(commandName, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref text);
            return status;
        }

        /// <summary>Runs a command as a user's click does; returns whether the add-in handled it.</summary>
        public bool Click(string commandName)
        {
            object varIn = null, varOut = null;
            bool handled = false;
            ((IDTCommandTarget)addIn).Exec(get_ProgID() + "." + commandName, vsCommandExecOption.vsCommandExecOptionDoDefault, ref varIn, ref varOut, ref handled);
            return handled;
        }

        public void Unload()
        {
            Array custom = new object[0];
            addIn.OnBeginShutdown(ref custom);
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        public object get_CommandBars() { return Stand.For<CommandBars>(this); }

        public CommandBar get_Item(object name) { return Stand.For<CommandBar>(new[] { MenuBar }.First(b => b.Name == (string)name)); }

        public Commands get_Commands() { return Stand.For<Commands2>(this); }

        public Document get_ActiveDocument() { return ActiveDocument; }

        public string get_ProgID() { return "ConnectionButtons.Connect"; }

        public object AddCommandBar(string name, vsCommandBarType type, object parent, int position)
        {
            Bar bar = new Bar(name);
            ((Bar)((Stand)parent).Target).Insert(bar, position);
            return Stand.For<CommandBar>(bar);
        }

        public Command AddNamedCommand2(AddIn addIn, string name, string buttonText, string tooltip, bool msoButton, object bitmap, ref object[] contextUIGuids, int status, int style, vsCommandControlType controlType)
        {
            // Tooltip, bitmap, status, style and control type are ignored, though Visual Studio's
            // AddNamedCommand2 uses them.
            return Stand.For<Command>(new Cmd(addIn.ProgID + "." + name, buttonText));
        }

        public void CreateNewBlankScript(ScriptType scriptType, UIConnectionInfo ci, IDbConnection connection)
        {
            QueryWindows.Add(ci);
            // Only records and prints; SSMS opens a query editor window here.
            Console.WriteLine("Query window: server " + ci.ServerName + ", database " + ci.AdvancedOptions["DATABASE"] + ", authentication " + ci.AuthenticationType
                + ", user " + ci.UserName + ", colour " + ci.AdvancedOptions["CUSTOM_CONNECTION_COLOR"]);
        }
    }
}
