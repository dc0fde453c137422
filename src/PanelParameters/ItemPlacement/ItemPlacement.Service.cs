using System;
using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.PanelParameters.ItemPlacement.Tools;

namespace RevitTools.PanelParameters.ItemPlacement;

[LicenseProvider(typeof(LicenseProvider))]
public class Service
{
    /// <summary>
    /// Static state set by Start and shared by the form, the view model and the updaters; Start
    /// must run before anything reads Document.
    /// </summary>
    public static UIApplication UIApplication;
    public static UIDocument UIDocument;
    public static Document Document;

    public static MainWindowForm Form;
    public static MemoryCube Memory;

    public static List<ParameterUpdater> Updaters = new();

    public static void Start(UIApplication uiApplication)
    {
        InitializeProperties(uiApplication);
        Memory ??= new MemoryCube();
    }

    private static void InitializeProperties(UIApplication uiApplication)
    {
        UIApplication = uiApplication;
        UIDocument = UIApplication.ActiveUIDocument;
        Document = UIDocument.Document;
    }

    public static void RunProcess()
    {
        new ProcessControl().Setup();
    }

    public static void SetupUpdater()
    {
        // An InvalidOperationException from unregistering is ignored so that the new updaters are
        // still registered.
        try
        {
            foreach (var updater in Updaters)
            {
                var updaterId = updater.GetUpdaterId();
                UpdaterRegistry.UnregisterUpdater(updaterId);
            }
        }
        catch (Autodesk.Revit.Exceptions.InvalidOperationException)
        {
        }

        Updaters.Clear();
        // Both updaters get the last placement (index Count - 1), so Placements must not be empty.
        Updaters.Add(new InstanceUpdater(UIApplication.ActiveAddInId,
            Memory.GetPlacementById(Memory.Placements.Count - 1), Memory));
        Updaters.Add(new WallUpdater(UIApplication.ActiveAddInId,
            Memory.GetPlacementById(Memory.Placements.Count - 1), Memory));

        foreach (var updater in Updaters)
        {
            UpdaterRegistry.RegisterUpdater(updater);
            // Both updaters trigger on any change to any wall in this document.
            UpdaterRegistry.AddTrigger(
                updater.GetUpdaterId(),
                Document,
                new ElementClassFilter(updater is WallUpdater ? typeof(Wall) : typeof(FamilyInstance)),
                Element.GetChangeTypeAny());
            UpdaterRegistry.EnableUpdater(
                updater.GetUpdaterId());
        }
    }
}
