using System.Diagnostics;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomToFloor
{
  /// <summary>
  /// Holds a door FamilyInstance with a Reverse flag. This class only stores the flag and never
  /// applies it to the instance.
  /// </summary>
  public class FamilyInstances
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private FamilyInstance familyInstance;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool reverse;

    public FamilyInstance FamilyInstance
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.familyInstance;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.familyInstance = value;
    }

    public bool Reverse
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.reverse;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.reverse = value;
    }
  }
}
