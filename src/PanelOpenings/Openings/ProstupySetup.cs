using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using RevitTools.BIMBI;

namespace RevitTools.PanelOpenings.Openings
{
    /// <summary>
    /// The openings' setup (the offsets per category, Setup_Form), kept in an XML file in the
    /// user's application data.
    /// </summary>
    public static class SetupSimpleDbf
    {
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RevitTools", "Prostupy.xml");
        public static IxsatoSetup Ixsato = new IxsatoSetup();

        public static void init()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
        }

        /// <summary>
        /// Reads the saved setup, if any.
        /// </summary>
        public static void BeginInit()
        {
            if (!File.Exists(path))
                return;
            using (StreamReader reader = new StreamReader(path))
                Ixsato = (IxsatoSetup)new XmlSerializer(typeof(IxsatoSetup)).Deserialize(reader);
        }
    }

    public class IxsatoSetup
    {
        public List<SetupOdsazeni> SetupTrubky = new List<SetupOdsazeni>();
        public List<SetupOdsazeni> SetupPotrubi = new List<SetupOdsazeni>();
        public List<SetupOdsazeni> SetupKabeloveLavky = new List<SetupOdsazeni>();
        public List<SetupOdsazeni> SetupInstalacniTrubky = new List<SetupOdsazeni>();

        /// <summary>
        /// Writes the setup to the file given, or to the setup's own file.
        /// </summary>
        public void save(string file)
        {
            using (StreamWriter writer = new StreamWriter(file ?? SetupSimpleDbf.path))
                new XmlSerializer(typeof(IxsatoSetup)).Serialize(writer, this);
        }
    }

    public static class ScreenSetup_DAL_SetupOdsazeni
    {
        /// <summary>
        /// Drops the rows left empty in the grid.
        /// </summary>
        public static void save(ICollection<SetupOdsazeni> setup)
        {
            foreach (SetupOdsazeni so in setup.Where(s => s.START == 0 && s.END == 0 && s.VALUE == 0).ToList())
                setup.Remove(so);
        }
    }

    public static class SetupDataList
    {
        public static void init()
        {
            Setup_Form.readSetup();
        }
    }

    /// <summary>
    /// The host program the setup is for.
    /// </summary>
    public static class SetupApp
    {
        public const string App = "Revit";
    }

    public static class LCSetup
    {
        public static string app;

        public static void setRevit(string app)
        {
            LCSetup.app = app;
        }
    }

    public static class varLogger
    {
        public static string varPath;
    }

    public static class SetupRevit
    {
        /// <summary>
        /// The opening family's parameters the openings write.
        /// </summary>
        public static string[] SharedParams = new string[0];
    }

    /// <summary>
    /// The requests (openings of status Request) of the open model.
    /// </summary>
    public static class PozadavkyList
    {
        public static List<ProstupDetail> list = new List<ProstupDetail>();
    }

    /// <summary>
    /// The responses to requests: the requests already turned into openings.
    /// </summary>
    public class Ohlasy
    {
        public List<ProstupDetail> list;

        public Ohlasy(List<ProstupDetail> pozadavky)
        {
            list = pozadavky.Where(pd => pd.ProstupStatus == ProstupStatus.Created).ToList();
        }
    }

    /// <summary>
    /// The openings the pane lists: those placed in the model and those the last search found.
    /// </summary>
    public class ProstupsList
    {
        public static List<ProstupDetail> list = new List<ProstupDetail>();

        public ProstupsList(List<ProstupDetail> prostupy)
        {
            list = prostupy;
        }

        /// <summary>
        /// The opening of an element: its own detail for an opening, else the first opening of the
        /// MEP curve or host it is.
        /// </summary>
        public static ProstupDetail getProstup(Element el)
        {
            Dictionary<ElementId, ProstupDetail> prostupy = ProstupyCacheModel.GetProstups(el.Document);
            if (prostupy.TryGetValue(el.Id, out ProstupDetail pd))
                return pd;
            return prostupy.Values.FirstOrDefault(p => p.ConstructionElementGuidId == el.UniqueId || (p.MepElementsGuidId != null && p.MepElementsGuidId.Contains(el.UniqueId)));
        }
    }
}
