using System.Runtime.CompilerServices;
using System.Threading;

namespace RevitTools.PanelModifyMEP.DuctRenumber
{
	/// <summary>
	/// Pending duct renumber action queued by a dialog for the host application to carry out.
	/// </summary>
	public class Request
	{
		private int m_request;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RequestId Take()
		{
			return (RequestId)Interlocked.Exchange(ref m_request, (int)RequestId.None);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Make(RequestId request)
		{
			Interlocked.Exchange(ref m_request, (int)request);
		}
	}
}
