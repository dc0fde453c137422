using System.Runtime.CompilerServices;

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
			return default(RequestId);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Make(RequestId request)
		{
		}
	}
}
