// The start: plays SSMS's part with the stand-in from stubs/. It loads the add-in, prints its menus
// with what QueryStatus says of each command, runs the commands named on the command line as a
// user's clicks (e.g. ConnectionButton1 ConnectionButtonConfig), then unloads the add-in.
using System;
using ConnectionButtons;
using EnvDTE;
using SsmsStandIn;

static class Program
{
    /// <summary>
    /// Ssms's constructor fills ServiceCache, so it runs before Connect can read it.
    /// </summary>
    static Ssms ssms = new Ssms();

    static void Main(string[] args)
    {
        ssms.Load(new Connect());
        Print(ssms.MenuBar, "");
        foreach (string command in args)
        {
            // Click adds the add-in's ProgID, so arguments are bare command names.
            Console.WriteLine(command + (ssms.Click(command) ? ": handled" : ": not handled"));
        }
        ssms.Unload();
    }

    static void Print(Bar menu, string indent)
    {
        Console.WriteLine(indent + menu.Name);
        foreach (object item in menu.Items)
        {
            Cmd command = item as Cmd;
            if (command == null)
            {
                // Any item that is not a Cmd is a submenu, printed one level deeper.
                Print((Bar)item, indent + "  ");
            }
            else
            {
                // Only exactly Supported plus Enabled counts as available.
                bool available = ssms.Status(command.Name) == (vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled);
                Console.WriteLine(indent + "  " + command.ButtonText + (available ? " (supported, enabled)" : " (not available)"));
            }
        }
    }
}
