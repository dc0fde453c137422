using System;

namespace RevitTools.PanelOpenings.Openings
{
	[Serializable]
	public class Comments
	{
		private string _commentGuid;

		/// <summary>
		/// Stays DateTime.MinValue until set, and keeps whatever Kind the caller supplies.
		/// </summary>
		private DateTime _date;

		private string _comment;

		public string CommentGuid
		{
			get
			{
				return _commentGuid;
			}
			set
			{
				_commentGuid = value;
			}
		}

		public DateTime Date
		{
			get
			{
				return _date;
			}
			set
			{
				_date = value;
			}
		}

		public string Comment
		{
			get
			{
				return _comment;
			}
			set
			{
				_comment = value;
			}
		}
	}
}
