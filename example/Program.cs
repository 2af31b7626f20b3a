// Plays Inventor's part, with the stand-in of its API in stubs/: opens an assembly, loads the
// add-in named by EasyUCS.addin, clicks its EZ UCS button on each Enter and prints what it made.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Linq;
using Inventor;

/// <summary>
/// Builds Program.Main's host run. The assembly is made the active document before the add-in
/// starts, and it is the document whose user coordinate systems are printed after each click.
/// </summary>
static class Program
{
    [STAThread]
    static void Main()
    {
        var app = new Inventor.Application();
        var assembly = new AssemblyDocument();
        app.ActiveDocument = assembly;

        // As Inventor does: the .addin names the assembly, and its ClassId the class to activate.
        string addinFolder = AppDomain.CurrentDomain.BaseDirectory;
        XElement addin = XElement.Load(Path.Combine(addinFolder, "EasyUCS.addin"));
        // GuidAttribute values carry no braces, so the ClassId's braces are trimmed before the
        // case-insensitive match below; First throws if no type in the loaded assembly has that
        // Guid.
        string classId = addin.Element("ClassId").Value.Trim('{', '}');
        Type addInType = Assembly.LoadFrom(Path.Combine(addinFolder, addin.Element("Assembly").Value)).GetTypes()
            .First(type => type.GetCustomAttributes(typeof(GuidAttribute), false)
                .Any(guid => string.Equals(((GuidAttribute)guid).Value, classId, StringComparison.OrdinalIgnoreCase)));
        var addIn = (ApplicationAddInServer)Activator.CreateInstance(addInType);
        addIn.Activate(new ApplicationAddInSite(app), true);
        PrintRibbon(app);

        Console.WriteLine("Enter clicks EZ UCS; picks are typed as \"x y z\" (an empty line cancels); q quits.");
        string line;
        // The loop ends at end of input or on a line reading q, with spaces allowed around it; any
        // other line, an empty one too, clicks the button.
        while ((line = Console.ReadLine()) != null && line.Trim() != "q")
        {
            // The button is found by its display name on the Assembly ribbon, searched again on
            // each Enter; First throws if no control there is named EZ UCS.
            ButtonDefinition ezUcs = app.UserInterfaceManager.Ribbons["Assembly"].RibbonTabs
                .SelectMany(tab => tab.RibbonPanels).SelectMany(panel => panel.CommandControls)
                .Select(control => control.ControlDefinition).First(definition => definition.DisplayName == "EZ UCS");
            ezUcs.Execute();
            // Execute can return with the dialog still open, so messages are pumped until no form
            // is open, letting the user finish the picks before the result is printed.
            while (System.Windows.Forms.Application.OpenForms.Count > 0)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }
            // Every UCS of the assembly is printed, including those made by earlier clicks.
            foreach (UserCoordinateSystem ucs in assembly.ComponentDefinition.UserCoordinateSystems)
            {
                Inventor.Point origin;
                Vector xAxis, yAxis, zAxis;
                ucs.Transformation.GetCoordinateSystem(out origin, out xAxis, out yAxis, out zAxis);
                Console.WriteLine("{0}: origin {1}, X {2}, Y {3}, Z {4}", ucs.Name, origin, xAxis, yAxis, zAxis);
                foreach (AttributeSet set in ucs.AttributeSets)
                    Console.WriteLine("  attribute set {0}: {1}", set.Name, string.Join(", ", set.Select(attribute => attribute.Name + " = " + attribute.Value)));
            }
        }

        // As Inventor does when it closes.
        addIn.Deactivate();
        // Printed again so the ribbon can be compared with the one printed after Activate.
        PrintRibbon(app);
    }

    static void PrintRibbon(Inventor.Application app)
    {
        Console.WriteLine("Assembly ribbon:");
        foreach (RibbonTab tab in app.UserInterfaceManager.Ribbons["Assembly"].RibbonTabs)
        {
            Console.WriteLine("  tab {0}", tab.DisplayName);
            foreach (RibbonPanel panel in tab.RibbonPanels)
                Console.WriteLine("    panel {0}: {1}", panel.DisplayName, string.Join(", ", panel.CommandControls.Select(control => control.ControlDefinition.DisplayName)));
        }
    }
}
