using Autodesk.Revit.DB;

namespace RevitTools.Controls
{
    /// <summary>
    /// A family in a choice list: its id is the value, its name is shown.
    /// </summary>
    public class FamilyList
    {
        public FamilyList(Family family)
        {
            Id = family.Id;
            Name = family.Name;
        }

        public ElementId Id { get; }

        public string Name { get; }

        public override string ToString() => Name;
    }
}
