using Ixsato.Licence.UI.WPF;
using System.ComponentModel;
using System.Threading;

namespace RevitTools.PanelDucts.DuctAnnotation
{
    [LicenseProvider(typeof(global::Ixsato.Licence.UI.WPF.ClientLicenceProvider))]
    public class Request
    {
        private int m_reguest = (int)RequestId.None;

        static Request()
        {
            LicenseManager.Validate(typeof(Request));
        }

        /// <summary>
        /// Returns the pending request and resets it to None in one atomic step, so each request is
        /// handled at most once.
        /// </summary>
        public RequestId Take()
        {
            return (RequestId)Interlocked.Exchange(ref m_reguest, (int)RequestId.None);
        }

        /// <summary>
        /// Overwrites any request not yet taken, so only the latest survives.
        /// </summary>
        public void Make(RequestId request)
        {
            Interlocked.Exchange(ref m_reguest, (int)request);
        }
    }
}
