using System.IO;
using System.Reflection;
using Autodesk.Revit.DB;
using System;

namespace RevitTools.PanelAnnotations.ArrowInStairs
{

    /// <summary>
    /// Settings for the stair arrows, read from ArrowInStairs/Properties.txt next to the add-in
    /// assembly. Any failure while loading is shown in a message box and leaves the fields unset.
    /// </summary>
    public class SavedData
    {
        public string SavedTextTypeCount;
        public string SavedTextTypeProperty;
        string SavedRadius;
        string SavedAngle;
        string SavedLength;

        public string Radius
        {
            get { return this.SavedRadius; }
        }


        public string Angle
        {
            get { return SavedAngle; }
        }

        public string Length
        {
            get { return this.SavedLength; }
        }
        public SavedData()
        {
            try
            {
                InitializeProperties();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.ToString());

            }
        }

        private void InitializeProperties()
        {
            string txtFilePath = Assembly.GetExecutingAssembly().Location;
            txtFilePath = Path.GetDirectoryName(txtFilePath);
            txtFilePath = txtFilePath.Replace((char)92, (char)47);
            txtFilePath = txtFilePath + "/ArrowInStairs/Properties.txt";
            string[] lines;
            // Tokens are split on semicolons, spaces, carriage returns and line feeds, and empty tokens are dropped.
            // The file needs at least six tokens, or the indexing below throws into the
            // constructor's catch.
            char[] separators = { (char)59, (char)32, (char)10, (char)13 };
            if (File.Exists(txtFilePath))
            {
                FileStream fs = new FileStream(txtFilePath, FileMode.Open, FileAccess.ReadWrite);
                StreamReader read = new StreamReader(fs);

                string text = read.ReadToEnd();

                lines = text.Split(separators ,StringSplitOptions.RemoveEmptyEntries);

                this.SavedAngle =  lines[0];
                this.SavedLength = lines[1];
                this.SavedRadius = lines[2];    
                this.SavedTextTypeProperty = lines[4];
                this.SavedTextTypeCount = lines[5];
                read.Close();
            }
            else
            {
                // When the file is missing, a default one is written, but the fields stay null for
                // this run. Length and Radius then parse as 0, so the labels sit on the arrow
                // line. Writing needs the ArrowInStairs folder to exist.
                using (FileStream stream = new FileStream(txtFilePath, FileMode.Create))
            { 
                using (StreamWriter write = new StreamWriter(stream))
                {
                    write.WriteLine("1.2 0.9 0.1 15 Šipka-délka Šipka-úhel");
                }
            } }
        }

       public   TextNoteType  GetPropertyTextNote(Document document)
        {
            // An empty or missing setting falls back to the default type name. The lookup returns
            // null when no type has that name.
            if (string.IsNullOrEmpty(this.SavedTextTypeProperty))
                this.SavedTextTypeProperty = "Šipka-délka"; 
            return  document.GetTextNoteType(SavedTextTypeProperty);
        }

        public TextNoteType GetCountTextNote(Document document)
        {
            if (string.IsNullOrEmpty(this.SavedTextTypeCount))
                this.SavedTextTypeCount = "Šipka-úhel"; 
            return document.GetTextNoteType(SavedTextTypeCount);
        }
    }
}
