namespace RevitTools.PanelProject.LinkChecker
{
    /// <summary>
    /// None is 0, so an unset request holds None, not WatcherEvent.
    /// </summary>
    public enum RequestId
    {
        None,
        WatcherEvent
    }
}
