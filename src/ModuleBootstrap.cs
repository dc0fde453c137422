internal class ModuleBootstrap
{
    /// <summary>
    /// Runs the loader initialisation once, when this type is first used.
    /// </summary>
    static ModuleBootstrap() { RuntimeSupport.Loader.Initialize(); }
}
