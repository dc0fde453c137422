namespace RevitTools.PanelParameters.ElementLevel
{
    public static class Constants
    {
        /// <summary>
        /// The parameters the level is read from and written to. The first commit gives no names
        /// for them, so each is its own name.
        /// </summary>
        public static class ParametersNames
        {
            public const string LEVEL = nameof(LEVEL);
            public const string LEVEL_ROOM = nameof(LEVEL_ROOM);
            public const string LEVEL_ELEVATION = nameof(LEVEL_ELEVATION);
        }
    }
}
