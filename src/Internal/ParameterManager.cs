namespace RevitTools.Internal
{
    /// <summary>
    /// The parameters the program manages in a document. DocumentData makes one per document;
    /// nothing is kept in it yet.
    /// </summary>
    public class ParameterManager
    {
    }
}
