/*
 * Holds a static Start method that takes the Revit UI application and has an empty body.
 */
using Autodesk.Revit.UI;

using RevitTools.Common;

using System.Runtime.CompilerServices;
using Element = Autodesk.Revit.DB.Element;


namespace RevitTools;

public class Service
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Start(UIApplication uiApplication)
    {
    }
}
