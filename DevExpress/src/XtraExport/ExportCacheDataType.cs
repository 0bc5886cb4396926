namespace DevExpress.XtraExport {

	/// <summary>
	/// The kind of value an ExportCacheItem holds. Only the type is used so far, so it names no
	/// kinds yet.
	/// </summary>
	public enum ExportCacheDataType
	{
	}
}
