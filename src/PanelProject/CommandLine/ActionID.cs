namespace RevitTools.PanelProject.CommandLine
{
    /// <summary>
    /// The single member RunCommand is 0, so any unset value equals it.
    /// </summary>
    public enum ActionID
    {
        RunCommand
    }
}
