using RevitTools.Internal;

namespace RevitTools.TE
{
	/// <summary>
	/// The trial of a feature the licence does not cover: it runs only while the licence client
	/// holds a valid trial licence with days left. Nothing here starts a trial.
	/// </summary>
	public static class TrialVersion
	{
		/// <summary>
		/// The feature is active while the trial runs; with the daily limitation, today counts as used.
		/// </summary>
		public static void InActiveTrial(FeatureData feature, bool applyDailyLimitation)
		{
			feature.IsActive = FeatureData.GetRemainingDays(applyDailyLimitation ? 1 : 0) > 0;
		}
	}
}
