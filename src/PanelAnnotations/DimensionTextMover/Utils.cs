/*
 * Holds static helpers for the dimension text mover. Service.RunMainProcess calls
 * SetSelectedDimensionContainers and ResetTextPosition for the UserSelection and ResetTextPosition
 * requests. The other members take Revit dimensions, vectors, views and lengths, and return
 * points, vectors, flags or detail curves.
 */
namespace RevitTools.PanelAnnotations.DimensionTextMover
{
    using System.Collections.Generic;
    using Autodesk.Revit.DB;

    public class Utils
    {
        public static bool GetUserSelection()
        {            
                return true;            
        }
        public static List<Dimension> GetAllDimensionsInView()
        { 
            return null;
        }
        /// <summary>
        /// Called from Service.RunMainProcess on the UserSelection request.
        /// </summary>
        public static void SetSelectedDimensionContainers()
        {            
        }
        /// <summary>
        /// Reached from Service.RunMainProcess when the request taken from the handler is
        /// ResetTextPosition.
        /// </summary>
        public static void ResetTextPosition()
        {
        }

        public static XYZ GetPointAtDistance(XYZ startPoint, XYZ vector, double distanceRatio)
        {            
            return null;
        }
        public static XYZ RotateVector(XYZ vector, XYZ axis, double angle)
        {            
            return null;
        }
        public static double ConvertDegreesToRadians(double angle)
        {            
            return 0;
        }
        public static XYZ GetAxisToRotateOnFromDimension(Dimension dimension)
        {           
            return null;
        }
        /// <summary>
        /// Returns a nullable bool, so callers must handle a null result as well as true and false.
        /// </summary>
        public static bool? GetIsDrawnFromLeftToRight(XYZ direction, XYZ axisToIgnore, Autodesk.Revit.DB.View view)
        {            
            return null;
        }
        /// <summary>
        /// Takes the direction flag as a plain bool, so a nullable result from
        /// GetIsDrawnFromLeftToRight has to be resolved to true or false before it is passed here.
        /// </summary>
        public static List<DetailCurve> GetWitnessLines(XYZ centerPoint, XYZ direction, bool isDrawnFromLeftToRight, double length, double witnessLineExtensionLength, Dimension dimension)
        {            
            return null;
        }
        public static DetailCurve GetWitnessLine(XYZ centerPoint, XYZ vector, bool isDrawnFromrightToLeft, double lengthOfDimensionLine, double lengthOfWitnessLine, Dimension dimension, bool isFirstLine)
        {            
            return null;
        }
        public static XYZ GetPointWhereToMoveText(XYZ centerPoint, XYZ direction, double length, bool isDrawnFromLeftToRight, double dimensionLineExtensionLength, double textLength, double textHeigth, Dimension dimension, bool moveOnLine)
        {            
            return null;
        }
        /// <summary>
        /// Takes the same parameters as GetPointWhereToMoveText except moveOnLine.
        /// </summary>
        public static XYZ GetPointWhereToMoveTextBasedOnMoveTypeSelected(XYZ centerPoint, XYZ direction, double length, bool isDrawnFromLeftToRight, double dimensionLineExtensionLength, double textLength, double textHeigth, Dimension dimension)
        {            
            return null;
        }       
        public static void SetReferenceForTextState(Dimension dimension, bool value)
        {            
        }
        public static void RemoveCreatedLines()
        {            
        }
    }
}
