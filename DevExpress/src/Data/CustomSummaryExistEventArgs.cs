/*
 * Event data asking whether a custom summary exists for a given group row or for the total, with
 * Exists writable so a handler can change the answer.
 */
using System;

namespace DevExpress.Data
{
	public class CustomSummaryExistEventArgs : EventArgs
	{
		bool exists;
		int groupRowHandle;
		int groupLevel;
		object item;
		public CustomSummaryExistEventArgs(int groupRowHandle, int groupLevel, object item, bool exists)
		{
			this.item = item;
			this.groupRowHandle = groupRowHandle;
			this.exists = exists;
			this.groupLevel = groupLevel;
		}

		public object Item { get { return item; } }

		public virtual bool Exists { get { return exists;} set { exists = value;} }
		public int GroupLevel { get { return groupLevel;} }
		public virtual int GroupRowHandle { get { return groupRowHandle;} }
		/// <summary>
		/// A negative handle counts as a group summary and zero as the total; a positive handle is
		/// neither.
		/// </summary>
		public virtual bool IsGroupSummary { get { return GroupRowHandle < 0;} }
		public virtual bool IsTotalSummary { get { return GroupRowHandle == 0;} }
	}
}
