using System;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RevitTools.Tests
{
    /// <summary>Builds stand-in models and runs commands on them as Revit would.</summary>
    static class Model
    {
        public static Document Document(View activeView, params Element[] elements)
        {
            var document = new Document();
            foreach (var element in elements)
                document.AddElement(element);
            // The active view is added after the other elements, so it gets the last id.
            document.ActiveView = document.AddElement(activeView);
            return document;
        }

        public static UIApplication App(Document document) => new UIApplication(document);

        public static void Change(Document document, Action change)
        {
            using (var t = new Transaction(document, "test"))
            {
                t.Start();
                change();
                t.Commit();
            }
        }

        /// <summary>Runs the command and gives its result and what it wrote to standard output.</summary>
        public static (Result result, string output) Run(IExternalCommand command, UIApplication app)
        {
            var output = new StringWriter();
            var stdout = Console.Out;
            // Console.Out is process-wide, so this capture only works because the assembly turns
            // off test parallelization.
            Console.SetOut(output);
            try
            {
                var message = "";
                return (command.Execute(new ExternalCommandData(app), ref message, new ElementSet()), output.ToString());
            }
            finally
            {
                // Restore the real output even when Execute throws, or later tests would write
                // into this test's writer.
                Console.SetOut(stdout);
            }
        }
    }
}
