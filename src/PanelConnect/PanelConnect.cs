/*
 * Defines a ribbon panel with one feature, the free Element Connector tool, which is built once in
 * the static constructor. The same constructor creates the shared Instance.
 */
using System.Collections.Generic;
using RevitTools.Internal;

namespace RevitTools.PanelConnect;

public class PanelConnect : PanelData
{
    private static readonly PanelConnect _Instance;
    public static FeatureData ElementConnector;

    public static PanelConnect Instance
    {
        get { return _Instance; }
    }

    static PanelConnect()
    {
        // The feature is assigned before _Instance is created, so the instance never exists
        // without ElementConnector set.
        ElementConnector = new FeatureData
        {
            ID = 65,
            Name = "Element Connector",
            Text = "Propojka",
            ToolTip = "Napojuje jeden element na druhý.", 
            Description =
                "Propojka obsahuje několik nástrojů pro navazující element .",
            CommandPath = "RevitTools.PanelConnect.ElementConnector.Command",
            HashTag = "#elementconnector",
            RequiredLicenseType = LicenseType.Free,
            ImageName = "mmeptools_element_connector.png"
        };
        _Instance = new PanelConnect();
    }

    public PanelConnect()
    {
    }

    public override List<FeatureData> Features
    {
        get
        {
            // Each call builds a new list, so callers that add to or remove from it do not change
            // the panel's features.
            var data = new List<FeatureData>();
            data.Add(ElementConnector);
            return data;
        }
    }

    public override void Create(CreationData creationData)
    {
    }
}
