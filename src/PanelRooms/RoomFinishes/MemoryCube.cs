using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelRooms.RoomFinishes;

public class MemoryCube
{

    public string SeparatorValue;
    /// <summary>
    /// Always a tab, whatever SeparatorValue holds.
    /// </summary>
    public string Separator => "\t";

    public Selection Selection;

    public bool WallsChecked;

    public bool FloorsChecked;

    public bool CeilingsChecked;

    public Source Source;

    public Item SelectedItem;

    /// <summary>
    /// Values kept for the session, by command path and setting.
    /// </summary>
    static readonly Dictionary<string, object> Stored = new Dictionary<string, object>();

    public string Name;
    public string CommandPath;
    public UIApplication UIApplication;
    public DebugLog Debug;
    public List<Item> ParameterItems;
    public List<Item> MaterialParameterItems;

    public UIDocument ActiveUIDocument => UIApplication.ActiveUIDocument;
    public Document ActiveDocument => ActiveUIDocument.Document;

    /// <summary>
    /// Offers the parameters of the walls, floors and ceilings of the document and their types:
    /// the text ones as values, the element id ones as materials.
    /// </summary>
    public MemoryCube(string name, string commandPath, UIApplication uiApplication, bool debug, MemorySettings valueParameterSetting, MemorySettings materialParameterSetting)
    {
        Name = name;
        CommandPath = commandPath;
        UIApplication = uiApplication;
        Debug = new DebugLog(debug);

        var hosts = new FilteredElementCollector(ActiveDocument).WherePasses(new ElementMulticategoryFilter(new List<BuiltInCategory>()
            { BuiltInCategory.OST_Walls, BuiltInCategory.OST_Floors, BuiltInCategory.OST_Ceilings })).ToElements().ToList();
        hosts.AddRange(hosts.Select(e => ActiveDocument.GetElement(e.GetTypeId())).Where(t => t != null).ToList());
        var items = DocumentTools.GetParameterItems(hosts);
        ParameterItems = items.Where(p => p.StorageType == StorageType.String).ToList();
        MaterialParameterItems = items.Where(p => p.StorageType == StorageType.ElementId).ToList();
    }

    string Key(object setting) => CommandPath + "." + setting.GetType().Name + "." + setting;

    T Read<T>(object setting, T defaultValue) => Stored.TryGetValue(Key(setting), out var value) ? (T)value : defaultValue;

    public void Set(object setting, object value) => Stored[Key(setting)] = value;

    public bool Get(SettingLocal setting) => Read(setting, SettingsHandler.Registered.TryGetValue(setting, out var value) && value);

    public bool Get(SettingBool setting) => Read(setting, false);

    /// <summary>
    /// The remembered parameter's id value; the invalid id while none is remembered.
    /// </summary>
    public int Get(SettingInt setting) => Read(setting, ElementId.InvalidElementId.IntegerValue);

    public string Get(SettingString setting) => Read(setting, Separator);

    /// <summary>
    /// Remembers the item's parameter under the SettingInt of the same name; a null item is skipped.
    /// </summary>
    public void SetValue(Item item, MemorySettings setting)
    {
        if (item != null)
            Set((SettingInt)Enum.Parse(typeof(SettingInt), setting.ToString()), item.ParameterName);
    }

    /// <summary>
    /// Writes the run's log to a file named after the event in the temporary folder and returns its path.
    /// </summary>
    public string GetLogEvent(string name)
    {
        var path = Path.Combine(Path.GetTempPath(), name + ".log");
        File.WriteAllLines(path, Debug.Lines);
        return path;
    }
}

/// <summary>
/// The lines a run logs; with debugging on they also go to the trace listeners.
/// </summary>
public class DebugLog
{
    public readonly List<string> Lines = new List<string>();
    readonly bool Trace;

    public DebugLog(bool trace)
    {
        Trace = trace;
    }

    public void AddLog(Exception exception) => AddLog(exception.ToString());

    public void AddLog(string message)
    {
        Lines.Add($"{DateTime.Now:s} {message}");
        if (Trace)
            System.Diagnostics.Trace.WriteLine(message);
    }
}
