using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;

namespace RevitTools.PanelRooms.RoomFinishes
{
    /// <summary>
    /// Wraps a face with either its own material or child containers for its regions. Material is
    /// read only when no regions are found.
    /// </summary>
    public class FaceContainer
    {
        public Face Face;
        public Material Material;
        public List<FaceContainer> Regions;

        public FaceContainer(Face face)
        {
            InitializeProperties(face);
        }

        public FaceContainer(Face face, BoundingBoxUV roomUVBox)
        {
            InitializeProperties(face, roomUVBox);
        }

        public FaceContainer(Face face, double segmentLength)
        {
            InitializeProperties(face, segmentLength);
        }

        #region SetProperties

        private void InitializeProperties(Face face)
        {
            Face = face;

            InitializeFaceMaterial();
        }

        private void InitializeProperties(Face face, BoundingBoxUV roomUVBox)
        {
            Face = face;

            InitializeRegions(roomUVBox);
            // When regions exist, Material stays null and the materials come from the regions.
            if (Regions != null && Regions.Count > 0) return;

            InitializeFaceMaterial();
        }

        private void InitializeProperties(Face face, double segmentLength)
        {
            Face = face;

            InitializeRegions(segmentLength);
            if (Regions != null && Regions.Count > 0) return;

            InitializeFaceMaterial();
        }

        private void InitializeFaceMaterial()
        {
            Material = Face.GetMaterialElement() as Material;
        }

        private void InitializeRegions(BoundingBoxUV roomUVBox)
        {
            Regions = Face.GetRegions(roomUVBox.Min, roomUVBox.Max);
        }

        private void InitializeRegions(double segmentLength)
        {
            // Search box from the origin to 1.2 times the segment length, converted from
            // millimetres to feet; 1000 gives about 3.937 ft.
            Regions = Face.GetRegions(XYZ.Zero, new XYZ(segmentLength * 1.2 / 304.8, segmentLength * 1.2 / 304.8, 0));
        }

        #endregion SetProperties 

        /// <summary>
        /// Equality is by the hash codes of the two Face objects.
        /// </summary>
        public bool IsEqual(Face face)
        {
            return Face.GetHashCode().Equals(face.GetHashCode());
        }

        /// <summary>
        /// Order: the face's own material first, then Material or one material per region.
        /// </summary>
        public List<Material> GetMaterials()
        {
            var materails = new List<Material>();

            if (Face != null)
            {
                if (Face.GetMaterialElement() is Material material) materails.Add(material);
            }

            if (Regions == null || Regions.Count == 0)
            {
                if (Material != null) materails.Add(Material);
            }
            else
            {
                // A copy is reversed, so the stored order and every later call stay the same.
                var regions = new List<FaceContainer>(Regions);
                if(Face is PlanarFace && Math.Abs((Face as PlanarFace).FaceNormal.AngleTo(XYZ.BasisX)) > Math.PI / 4)
                        regions.Reverse();


                // Takes only the first material of each region and throws if a region yields none.
                foreach (FaceContainer region in regions) materails.Add(region.GetMaterials()[0]);
            }

            return materails;
        }

        /// <summary>
        /// Layer materials in layer order; ids that are not materials add null entries.
        /// </summary>
        public List<Material> GetMaterials(Autodesk.Revit.DB.CompoundStructure compoundStructure)
        {
            var materials = new List<Material>();

            foreach (int index in compoundStructure.GetLayers().Select(_ => _.LayerId))
            {
                materials.Add(Service.Document.GetElement(compoundStructure.GetMaterialId(index)) as Material);
            }

            return materials;
        }
    }
}
