using System;
using Autodesk.Revit.DB;
using System.Windows;
using System.Drawing;
using RevitTools.Helpers;
using OfficeOpenXml;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    /// <summary>
    /// Holds the bitmap of an image parameter and places it on a worksheet.
    /// </summary>
    public class ImageData
    {
        private Cell Cell;

        private Image Image;
        public bool Inserted;


        public bool IsValid
        { get { return Image != null; } }




        public ImageData(Cell cell, Parameter sourceParameter)
        {
            // With no parameter, Cell stays unset and the object is invalid.
            if (sourceParameter == null) return;


            InitializeProperties(cell, sourceParameter);
        }
        private void InitializeProperties(Cell cell, Parameter sourceParameter)
        {
            Cell = cell;

            TryGetImage(sourceParameter);
        }
        private void TryGetImage(Parameter sourceParameter)
        {
            // Only ElementId parameters that resolve to an ImageType yield a picture. Anything
            // else leaves Image null.
            if (sourceParameter.StorageType != StorageType.ElementId) return;

            var imageId = sourceParameter.AsElementId();
            if (imageId == ElementId.InvalidElementId) return;


            Document document = Cell.Document;
            var imageType = document.GetElement(imageId) as ImageType;
            if (imageType == null) return;

            Image = imageType.GetImage().ToBitmap();
        }


        public void AdjustCell(ExcelWorksheet workSheet, int excelRow, int excelColumn)
        {
            // Inserted stops the same picture being placed twice for this cell.
            if (Inserted) return;

            if (IsValid && AddPicture(workSheet, excelRow, excelColumn))
                Inserted = true;
        }

        public bool AddPicture(ExcelWorksheet workSheet, int excelRow, int excelColumn)
        {
            try
            {
                // Drawing names must be unique in a sheet, hence row and column in the name, e.g.
                // "4|2". A clash or a bad image throws and returns false.
                var pic = workSheet.Drawings.AddPicture(excelRow + "|" + excelColumn, Image);

                // Offset 3 pixels from the corner; EPPlus counts these row and column indexes from
                // zero.
                pic.SetPosition(excelRow, 3, excelColumn, 3);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
