/*
 * Keeps the Revit UI application, UI document and document in public static fields, so every
 * static method here shares one context that lasts until it is reassigned. Every method carries
 * NoInlining, which stops the JIT from merging it into its callers, so each keeps its own stack
 * frame. The stair handlers share one parameter pattern: a Stairs, one of its StairsRun objects,
 * and the integer pair startSchody and konecSchody. As written, RunAble and Valid both return
 * true, and the geometry and family lookups return null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using RevitTools.Internal;
using RevitTools.Internal.Forge;
using RevitTools.Database;

using Document = Autodesk.Revit.DB.Document;

namespace RevitTools.PanelDescription.ArrowInStairs
{
	#region Class: Service
	public class Service
	{
		#region Public Properties
		public static UIApplication UIApplication;

		public static UIDocument UIDocument;

		public static Document Document;

		/// <summary>
		/// Private, so only this class can read or replace it; it is static like the fields above.
		/// </summary>
		private static SavedData SavedData;
		#endregion


		#region Public Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Start(UIApplication uiApplication)
		{
		}
		#endregion


		#region Public Functions
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void InitializeProperties(UIApplication uiApplication)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SelectedElements()
		{
		}

		/// <summary>
		/// Ignores all state and reports true, so a caller's check never blocks the run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool RunAble()
		{
			return true;
		}

		/// <summary>
		/// Likewise returns true whatever the selection or document holds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Valid()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Generate(Stairs stairs)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void StraightStairs(Stairs stairs, StairsRun Sr, int startSchody, int konecSchody)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CircleStairs(Stairs stairs, StairsRun Sr, int startSchody, int konecSchody)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UShapeStairs(Stairs stairs, StairsRun Sr, int startSchody, int konecSchody)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LShapeStairs(Stairs stairs, StairsRun Sr, int startSchody, int konecSchody)
		{
		}

		/// <summary>
		/// Returns null for any input, so a caller that loops over the list must test for null
		/// first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<Line> GetListOfGeom(Stairs stairs, double sirkaSchodu, StairsRun Sr)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<Line> GetListOfGeomForStraight(Stairs stairs, StairsRun Sr)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<Line> GetListOfGeomForUShape(Stairs stairs, double sirkaSchodu, StairsRun Sr)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void VykresleniStraight(Line line, double angle, Stairs stairs, StairsRun Sr, int startSchody, int konecSchody)
		{
		}

		/// <summary>
		/// The circular variant takes its arc, radius, the two angle values, the Flip flag and four
		/// boundary lines in addition to the shared stair parameters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void VykresleniCircle(Stairs stairs, StairsRun Sr, int startSchody, int konecSchody, Arc arcline, double radius, double uhelDelky, double uhelNatoceni, Boolean Flip, Line start, Line konec, Line SecondMax, Line SecondMin)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void VykresleniUShape(Line StartLine, Line KonecLine, double angle, Stairs stairs, StairsRun Sr, int startSchody, int konecSchody)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void VykresleniLShape(Line StartLine, Line KonecLine, double angle, Stairs stairs, StairsRun Sr, int startSchody, int konecSchody)
		{
		}

		/// <summary>
		/// Yields null whatever familyName is passed, so code that places a symbol from the result
		/// needs a null check.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public static FamilySymbol GetFamilySymbol(Document document, string familyName)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LabelOverArrowOverStraight(Line line, double angle, Line straightLine, Stairs stairs, StairsRun Sr, int startSchody, int konecSchody, ElementId IdOfFamily)
		{
		}

		/// <summary>
		/// Receives the same boundary lines, radius and Flip as VykresleniCircle, plus the
		/// ElementId of a family.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LabelOverArrowOverCircle(double uhelNatoceni, Line straightLine, Stairs stairs, StairsRun Sr, int startSchody, int konecSchody, Line start, Line konec, double radius, Line SecondMax, Line SecondMin, bool Flip, ElementId IdOfFamily)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LabelOverArrowOverUAndLShape(Line Startline, Line KonecLine, Stairs stairs, StairsRun Sr, int startSchody, int konecSchody, ElementId IdOfFamily)
		{

		}

		/// <summary>
		/// Both deletion helpers identify their target by a single ElementId.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DeletePreviouseArrow(ElementId EleId)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DeleteOldGroup(ElementId EleId)
		{

		}
		#endregion
	}
	#endregion
}
