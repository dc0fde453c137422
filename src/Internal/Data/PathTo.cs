namespace RevitTools.Internal.Data {
    /// <summary>
    /// These are folder names only, held in public mutable static fields, so any assignment changes
    /// them for every reader.
    /// </summary>
    public static class PathTo {
        public static string Styles = "Styles";
        public static string Icons = "Icons";
        public static string Pages = "Pages";
    }
}
