/*
 * Describes one panel of dimension tools, held as a single shared instance whose Features getter
 * lists four feature descriptors. Each descriptor is a static FeatureData giving an id, a display
 * name, button text where \n splits the label onto two lines, a tooltip and description, the full
 * type name of the command to run, comma-separated search tags, an icon file name, the license it
 * needs and a stacked button style. Create does nothing.
 */
using System.Collections.Generic;
using RevitTools.Internal;
using RevitTools.Internal.Data;

namespace RevitTools.PanelDimensions
{
    public class PanelDimensions : PanelData
    {
        /// <summary>
        /// Created once when the type is first used; every read of Instance returns this same
        /// object.
        /// </summary>
        private static readonly PanelDimensions _Instance = new PanelDimensions();

        public static PanelDimensions Instance
        {
            get
            {
                return _Instance;
            }
        }

        /// <summary>
        /// Picks objects one after another and dimensions each to the one before it.
        /// </summary>
        public static FeatureData ContinousDimension = new FeatureData
        {
            ID = 26,
            Name = "Continous Line",
            Text = "Continous\nLine",
            ToolTip = "Create line dimensions connected to each other.",
            Description = @"After activating, select two objects. A line dimension is created and when you preselect another one, it will be connected automatically.",
            CommandPath = "RevitTools.PanelDimensions.LineDimension.DimensionLineCommand",
            HashTag = "continous line dimension,Line Dimension,Connected Line Dimension,Continous Dimension,Coninous Line,stacked Dimension,Line Stacking,Stacked Lines",
            ImageName = "Continous.png",
            RequiredLicenseType = RevitTools.Internal.LicenseType.Free,
            Style = ButtonStyle.Stacked
        };

        /// <summary>
        /// The ids 26 to 29 follow the order in which Features lists the tools. The command is
        /// named only as a string, so the compiler does not check that the type exists.
        /// </summary>
        public static FeatureData DuctDimension = new FeatureData
        {
            ID = 27,
            Name = "Duct Dimension",
            Text = "Duct\nDimension",
            ToolTip = "Create dimensions for sections of ducts",
            Description = @"Click on a duct. A linear dimension will be placed at the duct section. It includes the outer diameter and - if available - the thickness of the insulation.",
            CommandPath = "RevitTools.PanelDimensions.DuctDimension.DuctDimensionsCommand",
            HashTag = "dimension,dimensions,duct,images,dimension,generator,document,create dimension,Duct Dimension",
            ImageName = "img_1559053199_963110.png",
            RequiredLicenseType = RevitTools.Internal.LicenseType.Free,
            Style = ButtonStyle.Stacked
        };

        /// <summary>
        /// These fields are public, static and not readonly, so a reassignment elsewhere is picked
        /// up by the next read of Features.
        /// </summary>
        public static FeatureData WallDimension = new FeatureData
        {
            ID = 28,
            Name = "Wall Dimensions",
            Text = "Wall\nDimensions",
            ToolTip = "Create dimensions for the wall horizontally and vertically including openings and doors.",
            Description = @"Click on a wall. Linear dimensions tangent to the wall for horizontal and vertical direction will be placed. They include any openings and their height.",
            CommandPath = "RevitTools.PanelDimensions.WallDimension.WallDimensionsCommand",
            HashTag = "wall dimension,Automatic wall dimension,wall,dimension,images,documentation",
            ImageName = "img_1559053199_161666.png",
             RequiredLicenseType = RevitTools.Internal.LicenseType.Free,
            Style = ButtonStyle.Stacked
        };

        /// <summary>
        /// Needs the Full license, unlike the other tools.
        /// </summary>
        public static FeatureData DimensionTextMover = new FeatureData
        {
            ID = 29,
            Name = "Dimension Text Mover",
            Text = "Dimension\nText Mover",
            ToolTip = "Move the dimension text at installation measurements",
            Description = @"Move the dimension text at installation measurements",
            CommandPath = "RevitTools.PanelDimensions.DimensionTextMover.Command",
            ImageName = "img_1559053200_404806.png",
            HashTag = "dimension,analyze dimensions,text move,move dimension,collision,documentation,dimension adjustment,text placement,correct dimension",
            RequiredLicenseType = RevitTools.Internal.LicenseType.Full,
            Style = ButtonStyle.Stacked
        };


        /// <summary>
        /// The continous line, duct and wall tools and the text mover are listed, in this order; a new list is built
        /// on every read, so callers can change it without affecting the panel.
        /// </summary>
        public override List<FeatureData> Features
        {
            // The list is new on each read, but its items are the shared static objects, so
            // changing a field of one item also changes it for the panel.
            get
            {
                return new List<FeatureData>
                {
                    ContinousDimension,
                    DuctDimension,
                    WallDimension,
                    DimensionTextMover
                };
            }
        }

        /// <summary>
        /// An empty override, so creating the panel adds nothing here.
        /// </summary>
        public override void Create(CreationData creationData)
        {
        }
    }
}
