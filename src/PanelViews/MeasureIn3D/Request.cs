using System.Threading;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace RevitTools.PanelViews.MeasureIn3D
{
    /// <summary>
    /// Request the command the remote system desires.
    /// <remarks>Memory sharing controlled with locks.</remarks>
    /// </summary>
    [LicenseProvider(typeof(Licencovanie))]
    public class Request
    {
        #region Field(s)

        /// <summary>
        /// The request is stored as an int because Interlocked.Exchange has no overload for enum
        /// types.
        /// </summary>
        private int m_reguest = (int)RequestId.None;

        #endregion Field(s)

        #region Constructor(s)

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Request()
        {
            LicenseManager.Validate(typeof(Request));
        }

        #endregion Constructor(s)

        #region Function(s)

        /// <summary>
        /// Take a request
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestId Take()
        {
            // Returns the pending request and resets it to None in one atomic step, so a request
            // is taken only once.
            return (RequestId)Interlocked.Exchange(ref m_reguest, (int)RequestId.None);
        }

        /// <summary>
        /// Make a new request. Overrides any outstanding untaken requests.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Make(RequestId request)
        {
            // An untaken request is replaced, so only the latest Make survives.
            Interlocked.Exchange(ref m_reguest, (int)request);
        }

        #endregion Function(s)
    }
}
