using System;

namespace DevExpress.Data
{
	/// <summary>
	/// Carried by CustomSummaryEventHandler. The controllers keep no summaries, so it has no
	/// members yet.
	/// </summary>
	public class CustomSummaryEventArgs : EventArgs
	{
	}
}
