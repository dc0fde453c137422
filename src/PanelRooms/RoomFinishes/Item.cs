using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomFinishes
{
    /// <summary>
    /// The user's chosen source of a finish value: a built-in parameter plus a description.
    /// </summary>
    [LicenseProvider(typeof(RevitToolLicenseProvider))]
    public class Item
    {
        public BuiltInParameter BuiltInParameter { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The text the parameter boxes show.
        /// </summary>
        public string Name { get; set; }

        public StorageType Type { get; set; }

        public StorageType StorageType { get => Type; set => Type = value; }

        /// <summary>
        /// The id value of the parameter, under which the window remembers it.
        /// </summary>
        public int ParameterName { get; set; }

        static Item()
        {
            LicenseManager.Validate(typeof(Item));
        }

        public Item() { }
    }

    [LicenseProvider(typeof(RevitToolLicenseProvider))]
    public class ParameterItem : Item
    {
        /// <summary>
        /// When true, the value is read from the host instance by the parameter named in
        /// Description; otherwise it is read from the host's type through BuiltInParameter.
        /// </summary>
        public bool IsFamilyParameter;

        static ParameterItem()
        {
            LicenseManager.Validate(typeof(ParameterItem));
        }

        public ParameterItem(string description, BuiltInParameter builtInParameter, bool isFamilyParameter)
        {
            this.Description = description;
            this.BuiltInParameter = builtInParameter;
            this.IsFamilyParameter = isFamilyParameter;
        }
    }

    /// <summary>
    /// RoomContainer dispatches on the exact type, so a further subclass of this item yields no
    /// values.
    /// </summary>
    [LicenseProvider(typeof(RevitToolLicenseProvider))]
    public class MaterialItem : Item
    {
        static MaterialItem()
        {
            LicenseManager.Validate(typeof(MaterialItem));
        }

        public MaterialItem(string description, BuiltInParameter builtInParameter)
        {
            this.Description = description;
            this.BuiltInParameter = builtInParameter;
        }
    }
}
