using RpTiFQF3dqN5Y2APV9M;
using System;
using System.ComponentModel;
using LicenseManager = System.ComponentModel.LicenseManager;

namespace RevitTools.PanelCivil3D.ImportDTM
{
    [LicenseProvider(typeof(f6iw3SFamvLJsFWwMD4))]
    public static class XMLElements
    {
        public static String Identity;
        public static String Location;
        public static String Points;
        public static String Point;

        static XMLElements()
        {
            // Validation comes first, so if it fails none of the element names are assigned.
            LicenseManager.Validate(typeof(XMLElements));
            // Each name is fetched by an integer key, and each key must stay paired with its
            // field.
            Identity = (String) j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(42426);
            Location = (String)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(134772);
            Points = (String)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(134792);
            Point = (String)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(134808);
        }
    }
}
