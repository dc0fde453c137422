using System.Collections.Generic;

namespace RevitTools.PanelOpenings.Openings
{
    public class ElementViews
    {
        private Autodesk.Revit.DB.Element _element;
        private List<Autodesk.Revit.DB.View> _views;
        /// <summary>
        /// Nothing keeps viewIndex inside views, so check views for null and the index against
        /// views.Count before indexing.
        /// </summary>
        private int _viewIndex;

        public Autodesk.Revit.DB.Element Element { get => _element; set => _element = value; }
        public List<Autodesk.Revit.DB.View> views { get => _views; set => _views = value; }
        public int viewIndex { get => _viewIndex; set => _viewIndex = value; }
    }
}
