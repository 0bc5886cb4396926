/*
 * Delegate type for master-row events that carry DataMasterRowEventArgs.
 */
namespace DevExpress.Data
{
	public delegate void DataMasterRowEventHandler(object sender, DataMasterRowEventArgs e);
}
