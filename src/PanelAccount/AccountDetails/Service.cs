using System.Runtime.CompilerServices;

namespace RevitTools.PanelAccount.AccountDetails
{  
	public class Service
    {
        /// <summary>
        /// NoInlining keeps Start as its own frame in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Start()
        {
            var form = new AccountDetailsForm();
            form.SetupForm();
            form.ShowDialog();
        }
	}
}
