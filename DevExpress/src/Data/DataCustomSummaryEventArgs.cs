/*
 * Phases of a custom summary calculation, the delegates for custom summary events, and the kinds
 * of summary an item can compute.
 */
namespace DevExpress.Data
{
	public enum CustomSummaryProcess
	{
		Start = 0, 
		Calculate = 1, 
		Finalize = 2
	}

	public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
	public delegate void CustomSummaryExistEventHandler(object sender, CustomSummaryExistEventArgs e);

    public enum SummaryItemType
    {
        Sum,
        Min,
        Max,
        Count,
        Average,
        Custom,
        None
    }
}
