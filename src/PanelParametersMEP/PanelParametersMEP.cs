using System.Collections.Generic;
using RevitTools.Internal;
using RpTiFQF3dqN5Y2APV9M;
using System.ComponentModel;
using LicenseManager = System.ComponentModel.LicenseManager;

namespace RevitTools.PanelParametersMEP
{
    [LicenseProvider(typeof(f6iw3SFamvLJsFWwMD4))]
    public class PanelParametersMEP : PanelData
    {
        /// <summary>
        /// Being static readonly, this can be assigned only in the static constructor.
        /// </summary>
        private static readonly PanelParametersMEP _Instance;
        public static  FeatureData Units;
        public static  FeatureData RouteLength;
        public static  FeatureData Leveler;
        public static  FeatureData DuctThickness;
       
        public static PanelParametersMEP Instance
        {
            get { return _Instance; }
        }

        static PanelParametersMEP()
        {
            // When this check fails, nothing below runs: all four features and the instance stay
            // null, and this constructor throws nothing.
            if (j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.Li53on1E8h(2988))
            {
                LicenseManager.Validate(typeof(PanelParametersMEP));
                // Each feature carries an explicit ID, so creation order does not set it, and the
                // four IDs shown are distinct. CommandPath is a plain string, so renaming a
                // command class or its namespace will not update it.
                Units = new FeatureData() {
                    ID = 73,
                    Name = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(59610),
                    Text = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(70104),
                    ToolTip = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(68312),
                    Description = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(68290),
                    CommandPath = "RevitTools.PanelParametersMEP.Units.Command", 
                    HashTag = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(135680),
                    RequiredLicenseType = LicenseType.Free,
                    ImageName = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(135736) };
                RouteLength = new FeatureData() {
                    ID = 74,
                    Name = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(135758),
                    Text = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(69914),
                    ToolTip = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(67852),
                    Description = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(67818),
                    CommandPath = "RevitTools.PanelParametersMEP.RouteLength.Command",
                    HashTag = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(135784),
                    RequiredLicenseType = LicenseType.Free,
                    ImageName = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(135854) };
                Leveler = new FeatureData() {
                    ID = 75,
                    Name = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(135888),
                    Text = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(69530),
                    ToolTip = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(67092),
                    Description = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(67066),
                    CommandPath = "RevitTools.PanelParametersMEP.Leveler.Command",
                    HashTag = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(135906),
                    RequiredLicenseType = LicenseType.Free,
                    ImageName = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(135966) };
                // DuctThickness takes ID 72, below the other three, even though it is built last.
                DuctThickness = new FeatureData() {
                    ID = 72,
                    Name = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(135992),
                    Text = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(69164),
                    ToolTip = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(136014),
                    Description = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(136054),
                    CommandPath = "RevitTools.PanelParametersMEP.DuctThickness.Command",
                    HashTag = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(136092),
                    RequiredLicenseType = LicenseType.Free,
                    ImageName = (string)j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(136156) };

                // The instance is created only after all four features are assigned, and only
                // inside the guarded branch.
                _Instance = new PanelParametersMEP();
            }

        }

        public override List<FeatureData> Features
        {
            get { return new List<FeatureData> { Units, RouteLength, Leveler, DuctThickness }; }
        }

        public PanelParametersMEP()

        {
        }

        public override void Create(CreationData creationData)
        {
            
        }

       
    }
}
