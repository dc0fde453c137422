// Stand-in for Revit's API (MEP curves, fittings, connectors, systems, levels, tags, units), written from this project's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB
{
    public partial class Category
    {
        public bool CanAddSubcategory { get; set; }
        public bool IsSubcategory { get; set; }
    }

    public partial class Document
    {
        /// <summary>Stand-in only: the paths of the families loaded into the model.</summary>
        public List<string> LoadedFamilies { get; } = new List<string>();

        public bool LoadFamily(string filename)
        {
            CheckModifiable();
            if (!System.IO.File.Exists(filename) || LoadedFamilies.Contains(filename)) return false;
            LoadedFamilies.Add(filename);
            return true;
        }

        public Units GetUnits() => new Units();
    }

    public partial class FabricationPart : Element { }

    /// <summary>The MEP model of a duct or pipe fitting: its kind of part.</summary>
    public partial class MechanicalFitting : MEPModel
    {
        public PartType PartType { get; set; }
    }

    public enum PartType
    {
        Undefined, Normal, DuctMounted, JunctionBox, AttachesTo, BreaksInto, Elbow, Tee, Transition, Cross, Cap,
        TapPerpendicular, TapAdjustable, Offset, Union, PanelBoard, Transformer, SwitchBoard, OtherPanel,
        EquipmentSwitch, Switch, MultiPort, SpudPerpendicular, SpudAdjustable, EndCap, ValveBreaksInto,
        ValveNormal, PipeFlange, Wye, LateralTee, LateralCross, PipeMechanicalCoupling, ChannelCableTrayCross
    }

    public partial class Connector
    {
        /// <summary>The bend of a fitting's connector, in radians.</summary>
        public double Angle { get; set; }
    }

    public enum TagOrientation { Horizontal, Vertical, AnyModelDirection }

    /// <summary>A tag of one element in a view, standing at its head position.</summary>
    public partial class IndependentTag : Element
    {
        ElementId taggedId;

        public XYZ TagHeadPosition { get; set; }
        public TagOrientation TagOrientation { get; set; }
        public bool HasLeader { get; set; }
        public ElementId OwnerViewId { get; private set; }
        public ICollection<ElementId> GetTaggedLocalElementIds() => new List<ElementId> { taggedId };

        public static IndependentTag Create(Document document, ElementId symbolId, ElementId ownerDBViewId, Reference referenceToTag,
            bool addLeader, TagOrientation tagOrientation, XYZ pnt)
        {
            document.CheckModifiable();
            return document.AddElement(new IndependentTag
            {
                TypeId = symbolId,
                taggedId = referenceToTag.ElementId,
                OwnerViewId = ownerDBViewId,
                HasLeader = addLeader,
                TagOrientation = tagOrientation,
                TagHeadPosition = pnt
            });
        }
    }


    public partial class FamilyManager
    {
        /// <summary>The older API's call: a family parameter of its own, not shared.</summary>
        public FamilyParameter AddParameter(string parameterName, BuiltInParameterGroup parameterGroup, ParameterType parameterType, bool isInstance)
        {
            document.CheckModifiable();
            var definition = new InternalDefinition(parameterName) { ParameterGroup = parameterGroup };
            var storage = parameterType == ParameterType.Text ? StorageType.String : parameterType == ParameterType.Integer ? StorageType.Integer : StorageType.Double;
            return AddParameter(new FamilyParameter(definition, storage, isInstance));
        }
    }

    public enum UnitType { UT_Undefined = -2, UT_Length = 0, UT_Area = 1, UT_PipeSize = 33 }

    public partial class FormatOptions
    {
        public ForgeTypeId GetUnitTypeId() => new ForgeTypeId("autodesk.unit.unit:millimeters-1.0.1");
    }

    /// <summary>The project's units: lengths in millimetres.</summary>
    public partial class Units
    {
        public FormatOptions GetFormatOptions(UnitType unitType) => new FormatOptions();
    }

    public static partial class UnitFormatUtils
    {
        /// <summary>A value in internal units (feet) as text in the project's units (millimetres).</summary>
        public static string Format(Units units, UnitType unitType, double value, bool maxAccuracy, bool forEditing) =>
            $"{Math.Round(value * 304.8, maxAccuracy ? 3 : 0)} mm";
    }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public partial class FlexDuct : MEPCurve { }
    public partial class MechanicalSystem : MEPSystem { }

    public enum TransitionType { Abrupt, Angular }

    /// <summary>The MEP model of a duct fitting or accessory, with the kind of its transition.</summary>
    public partial class DuctFittingAndAccessoryProperties : MechanicalFitting
    {
        public TransitionType TransitionType { get; set; }
    }
}

namespace Autodesk.Revit.DB.Plumbing
{
    public partial class FlexPipe : MEPCurve { }
    public partial class PipingSystem : MEPSystem { }
}

namespace Autodesk.Revit.DB.Events
{
    public partial class FailuresProcessingEventArgs : EventArgs { }
}

