namespace RevitTools.Internal
{
    public class Request
    {
        /// <summary>
        /// Holds the pending request as an int and starts at RequestId.None.
        /// </summary>
        int m_reguest = (int)RequestId.None;

        /// <summary>
        /// Hands back the pending request and leaves None in its place.
        /// </summary>
        public RequestId Take()
        {
            return (RequestId)System.Threading.Interlocked.Exchange(ref m_reguest, (int)RequestId.None);
        }

        public void Make(RequestId request)
        {
            System.Threading.Interlocked.Exchange(ref m_reguest, (int)request);
        }
    }
}
