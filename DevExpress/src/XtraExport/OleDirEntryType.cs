/*
 * Directory entry kinds of an OLE compound file, with their numeric type codes.
 */
namespace DevExpress.XtraExport {

	public enum OleDirEntryType
	{
		Invalid = 0,
		Storage = 1,
		Stream = 2,
		LockBytes = 3,
		Property = 4,
		Root = 5
	}
}
