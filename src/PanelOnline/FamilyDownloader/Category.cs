using System.Collections.Generic;

namespace RevitTools.PanelOnline.FamilyDownloader
{
    /// <summary>
    /// A category of the family catalogue, named "sort.name" (e.g. "3.99_Surprise"): the number
    /// before the first dot orders the categories, the rest is its name.
    /// </summary>
    public class Category
    {
        public FamilyManagerForm Form { get; }

        public string Name { get; }

        public int Sort { get; }

        public CategoryDetails Details { get; }

        public List<RfaFamily> Families { get; } = new List<RfaFamily>();

        public Category(string name, FamilyManagerForm form)
        {
            Form = form;
            int dot = name.IndexOf('.');
            Sort = dot > 0 && int.TryParse(name.Substring(0, dot), out int sort) ? sort : int.MaxValue;
            Name = Sort == int.MaxValue ? name : name.Substring(dot + 1);
            Details = new CategoryDetails { Name = Name };
        }
    }

    public class CategoryDetails
    {
        public string Name { get; set; }
    }
}
