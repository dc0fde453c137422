// Does Revit's part with the Revit stand-in, and no more: reads the manifest, starts the add-in,
// prints the ribbon it built, clicks one command and shuts the add-in down.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

static class Program
{
    static int Main(string[] args)
    {
        // A relative path resolves against the working directory. The manifest's Assembly entry is
        // then taken relative to the manifest's own folder.
        var manifestPath = Path.GetFullPath(args.Length > 0 ? args[0] : "src/bin/Debug/net48/RevitTools.addin");
        var commandClass = args.Length > 1 ? args[1] : "RevitTools.PanelViews.FocusOnItem.Command";
        // Only the first AddIn entry of type "Application" is started, and First throws when the
        // manifest has none. The command to click comes from the second argument, not the
        // manifest.
        var application = XDocument.Load(manifestPath).Root.Elements("AddIn").First(a => (string)a.Attribute("Type") == "Application");
        var assembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(manifestPath), (string)application.Element("Assembly")));
        // The class needs a public parameterless constructor and must implement
        // IExternalApplication, or the cast throws.
        var addIn = (IExternalApplication)assembly.CreateInstance((string)application.Element("FullClassName"));
        Console.WriteLine($"Loaded {assembly.GetName().Name}, starting {addIn.GetType().FullName}");

        // The same UIControlledApplication goes to OnStartup and OnShutdown, so shutdown sees the
        // panels startup made.
        var uiApplication = new UIControlledApplication();
        Step("OnStartup", () => Console.WriteLine($"OnStartup: {addIn.OnStartup(uiApplication)}"));

        // The Add-Ins tab is appended to the tabs the ribbon reports, so panels made without a tab
        // name are listed too.
        foreach (var tab in Autodesk.Windows.ComponentManager.Ribbon.Tabs.Select(t => t.Title).Append(UIControlledApplication.AddInsTab))
        {
            Console.WriteLine($"Tab {tab}");
            foreach (var panel in uiApplication.GetRibbonPanels(tab))
            {
                Console.WriteLine($"  Panel {panel.Title}{(panel.Visible ? "" : " (hidden)")}");
                foreach (var item in panel.GetItems())
                    foreach (var button in item is PulldownButton pulldown ? pulldown.GetItems() : new[] { item as PushButton })
                        Console.WriteLine($"    {button?.ItemText?.Replace("\n", " ")} -> {button?.ClassName}");
            }
        }

        Step($"Click {commandClass}", () =>
        {
            var view = new ViewPlan { ViewType = ViewType.FloorPlan, Name = "Level 0" };
            var document = new Document();
            document.ActiveView = document.AddElement(view);
            // Passing true makes an unknown class name throw, which Step then reports.
            var command = (IExternalCommand)Activator.CreateInstance(assembly.GetType(commandClass, true));
            var message = "";
            Console.WriteLine($"{commandClass}: {command.Execute(new ExternalCommandData(new UIApplication(document)), ref message, new ElementSet())} {message}");
        });

        Step("OnShutdown", () => Console.WriteLine($"OnShutdown: {addIn.OnShutdown(uiApplication)}"));
        // The result is 0 even when a step stopped; failures show only in the printed output.
        return 0;
    }

    /// <summary>Runs one step of the host; where it stops, says what stopped and where.</summary>
    static void Step(string name, Action step)
    {
        try
        {
            step();
        }
        catch (Exception exception)
        {
            // Reflection wraps the add-in's own exception, so the wrappers are peeled off to print
            // the real type and message.
            while (exception is TargetInvocationException && exception.InnerException != null)
                exception = exception.InnerException;
            Console.WriteLine($"{name} stopped: {exception.GetType().Name}: {exception.Message}");
            for (var inner = exception.InnerException; inner != null; inner = inner.InnerException)
                Console.WriteLine($"  caused by {inner.GetType().Name}: {inner.Message}");
            // Only the first six non-empty frames are printed. A null stack trace prints a bare
            // "at".
            Console.WriteLine("  at " + string.Join("\n  at ", exception.StackTrace?.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).Take(6) ?? new string[0]));
        }
    }
}
