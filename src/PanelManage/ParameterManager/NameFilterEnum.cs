namespace RevitTools.PanelManage.ParameterManager
{
    /// <summary>
    /// All is 0, so an unset filter holds All, not a comparison.
    /// </summary>
    public enum NameFilterEnum
    {
        All,
        BeginWith,
        EndWith,
        Equal,
        Contains,
        NotContains
    }
}
