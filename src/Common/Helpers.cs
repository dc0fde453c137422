using Autodesk.Revit.DB;
using RevitTools.Internal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools
{
    /// <summary>
    /// Names the program gives its own parameters and data.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The shared parameter that holds the group number of a schedule row.
        /// </summary>
        public const string GroupNumber = "GroupNumber";

        /// <summary>
        /// The vendor of the program's extensible-storage schemas.
        /// </summary>
        public const string VendorId = "VendorId";
    }
}

namespace RevitTools.Helpers
{

    public static class Helper
    {
        public static Document GetDocument(this Element element)
        {
            return element.Document;
        }

        public static System.Drawing.Bitmap ToBitmap(this System.Drawing.Image image)
        {
            return new System.Drawing.Bitmap(image);
        }

        /// <summary>
        /// The schedule (no template) with the given name, or null.
        /// </summary>
        public static ViewSchedule GetViewSchedule(this Document document, string name)
        {
            return new FilteredElementCollector(document).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>()
                .FirstOrDefault(s => !s.IsTemplate && s.Name == name);
        }

        private static readonly Dictionary<(Document, Guid), FeatureStore> FeatureData = new Dictionary<(Document, Guid), FeatureStore>();

        /// <summary>
        /// The document's data of one feature, made on first use from the document's own store.
        /// The document's saving is handed on to the data's DocumentSaving event.
        /// </summary>
        public static void GetFeatureData<T>(this Document document, Guid key, out T data) where T : FeatureStore
        {
            if (!FeatureData.TryGetValue((document, key), out FeatureStore store))
            {
                var documentData = new DocumentData(document, null);
                document.Application.DocumentSaving += (sender, e) =>
                {
                    if (e.Document == document)
                        documentData.Events.DocumentSavingEvent(e);
                };
                store = (T)Activator.CreateInstance(typeof(T), documentData);
                FeatureData[(document, key)] = store;
            }

            data = (T)store;
        }

        /// <summary>
        /// The element's parameter of that name, or else its type's; null when neither has it.
        /// </summary>
        public static Parameter GetParameterByName(this Element element, Document document, string name)
        {
            return element.LookupParameter(name) ?? document.GetElement(element.GetTypeId())?.LookupParameter(name);
        }
    }
}
