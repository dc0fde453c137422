namespace RevitTools.Internal
{
    public class Request
    {
        /// <summary>
        /// Holds the pending request as an int and starts at RequestId.None.
        /// </summary>
        int m_reguest = (int)RequestId.None;

        public RequestId Take()
        {
            return default(RequestId);
        }

        public void Make(RequestId request)
        {
        }
    }
}
