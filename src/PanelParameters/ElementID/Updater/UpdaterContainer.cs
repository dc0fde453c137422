using System;
using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.ElementID.Updater
{
    /// <summary>
    /// Keeps the element ids current in one document: every element added there, a copy included,
    /// gets its own id in the parameter.
    /// </summary>
    public class UpdaterContainer : IUpdater
    {
        private readonly UpdaterId UpdaterId;
        public Document Document;
        public string ParameterName;

        public UpdaterContainer(AddInId addInId, Document document, string parameterName)
        {
            UpdaterId = new UpdaterId(addInId, new Guid("B0C6E2D4-7A19-4F3E-8C55-2D9E41A6F7B3"));
            Document = document;
            ParameterName = parameterName;
        }

        public void Execute(UpdaterData data)
        {
            foreach (ElementId id in data.GetAddedElementIds())
                SetElementId(data.GetDocument().GetElement(id), ParameterName);
        }

        /// <summary>
        /// A text parameter gets the id as text, an integer parameter the number; other parameters
        /// are left as they are.
        /// </summary>
        public static bool SetElementId(Element element, string parameterName)
        {
            Parameter parameter = element?.LookupParameter(parameterName);
            if (parameter == null || parameter.IsReadOnly)
                return false;
            if (parameter.StorageType == StorageType.String)
                return parameter.Set(element.Id.ToString());
            if (parameter.StorageType == StorageType.Integer)
                return parameter.Set(element.Id.IntegerValue);
            return false;
        }

        public void Register()
        {
            UpdaterRegistry.RegisterUpdater(this, Document);
            UpdaterRegistry.AddTrigger(UpdaterId, Document, new ElementIsElementTypeFilter(true), Element.GetChangeTypeElementAddition());
        }

        public void Unregister()
        {
            if (UpdaterRegistry.IsUpdaterRegistered(UpdaterId, Document))
                UpdaterRegistry.UnregisterUpdater(UpdaterId, Document);
        }

        public UpdaterId GetUpdaterId() => UpdaterId;

        public ChangePriority GetChangePriority() => ChangePriority.FreeStandingComponents;

        public string GetUpdaterName() => Localization.ToolTitle;

        public string GetAdditionalInformation() => Localization.ToolDescription;
    }
}
