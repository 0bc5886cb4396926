/*
 * Delegate type for new-row events that carry InitNewRowEventArgs.
 */
namespace DevExpress.Data
{
	public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);
}
