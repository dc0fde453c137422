using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomToFloor
{
  /// <summary>
  /// Row model for the room-to-floor list. Only IsChecked, isVisible, IsCheckedDoors, FloorType and
  /// Offset raise PropertyChanged. Changes to Name, Level, LevelName, FloorFamilyInside and ID are
  /// not announced, so a bound view keeps showing the value it read at binding time.
  /// </summary>
  public class ListOfAll : INotifyPropertyChanged
  {
    private bool _IsChecked;
    private string _floortype;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private PropertyChangedEventHandler propertyChanged;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string name;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Level level;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string levelName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private List<string> floorFamilyInside;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int id;
    private double _Offset;
    private bool _IsCheckedDoors;
    private bool _Visible;

    public bool IsChecked
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._IsChecked;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._IsChecked = value;
        this.NotifyPropertyChanged(nameof (IsChecked));
      }
    }

    public bool isVisible
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._Visible;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._Visible = value;
        this.NotifyPropertyChanged(nameof (isVisible));
      }
    }

    public bool IsCheckedDoors
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._IsCheckedDoors;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._IsCheckedDoors = value;
        this.NotifyPropertyChanged(nameof (IsCheckedDoors));
      }
    }

    public event PropertyChangedEventHandler PropertyChanged
    {
      [MethodImpl(MethodImplOptions.NoInlining)] add
      {
        // Combining with a null field yields just the new handler, so the first subscriber needs
        // no special case.
        this.propertyChanged = (PropertyChangedEventHandler) Delegate.Combine((Delegate) this.propertyChanged, (Delegate) value);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] remove
      {
        this.propertyChanged = (PropertyChangedEventHandler) Delegate.Remove((Delegate) this.propertyChanged, (Delegate) value);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyPropertyChanged(string propertyName)
    {
      // With no subscribers the field is null. Returning early keeps setters usable before
      // anything binds to this row.
      if (this.propertyChanged == null)
        return;
      this.propertyChanged((object) this, new PropertyChangedEventArgs(propertyName));
    }

    public string Name
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.name;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.name = value;
    }

    public Level Level
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.level;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.level = value;
    }

    public string LevelName
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.levelName;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.levelName = value;
    }

    public string FloorType
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._floortype;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._floortype = value;
        this.NotifyPropertyChanged(nameof (FloorType));
      }
    }

    /// <summary>
    /// The getter hands out the stored list itself. Edits made through it change this row, and
    /// PropertyChanged is not raised for them.
    /// </summary>
    public List<string> FloorFamilyInside
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.floorFamilyInside;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.floorFamilyInside = value;
    }

    public int ID
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.id;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.id = value;
    }

    /// <summary>
    /// Offset is stored as given; no unit conversion or range check happens here.
    /// </summary>
    public double Offset
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._Offset;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._Offset = value;
        this.NotifyPropertyChanged(nameof (Offset));
      }
    }
  }
}
