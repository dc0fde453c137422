using System.Collections.Generic;
using Ixsato.Licence.Client.Shared;
using RevitTools.Internal;

namespace TrialExperienceFramework
{
	/// <summary>
	/// What the trial keeps: the features' values, and whether the trial is over, as the licence
	/// client holds it.
	/// </summary>
	public static class Persistence
	{
		static readonly Dictionary<string, object> Data = new Dictionary<string, object>();

		/// <summary>
		/// The licence client holds a trial licence with no day left.
		/// </summary>
		public static bool TrialExpired
		{
			get
			{
				return LicenceManager.Instance.IsTrialLicence && FeatureData.GetRemainingDays(0) == 0;
			}
		}

		public static void SetDataValue(string key, object value)
		{
			Data[key] = value;
		}
	}
}
