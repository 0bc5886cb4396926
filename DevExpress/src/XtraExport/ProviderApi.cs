/*
 * Data shapes for the export cell cache: a cell style with font, alignment, colors, brush and four
 * borders, and a cached cell item with its value, data type, style index, hidden and union flags,
 * and union size. IExportInternalProvider is for caches that can be set into or deleted from a
 * cell by column and row and written out through a StreamWriter. The enums name cell value kinds,
 * a size-or-speed choice for export, brush fill styles and the color slots a style uses.
 */
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;

namespace DevExpress.XtraExport
{
	/// <summary>
	/// Pack=4 limits field alignment to four bytes within the sequential layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=4)]
	public struct ExportCacheCellBorderStyle 
	{
		public bool IsDefault;
		public Color Color_;
		public int Width;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct ExportCacheCellStyle 
	{
		public Color TextColor;
		public Font TextFont;
		public StringAlignment TextAlignment;

		public Color BkColor;
		public Color FgColor;
		public BrushStyle BrushStyle_;

		public ExportCacheCellBorderStyle LeftBorder;
		public ExportCacheCellBorderStyle TopBorder;
		public ExportCacheCellBorderStyle RightBorder;
		public ExportCacheCellBorderStyle BottomBorder;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct ExportCacheItem
	{
		public IExportInternalProvider InternalCache;
		public object Data;
		public ExportCacheDataType DataType;
		public int StyleIndex;
		public bool IsUnion;
		public bool IsHidden;
		public int UnionWidth;
		public int UnionHeight;
	}

	public interface IExportInternalProvider
	{
		void CommitCache(StreamWriter writer);
		void SetCacheToCell(int col, int row, IExportInternalProvider cache);
		void DeleteCacheFromCell(int col, int row);
	}
	
	public enum XlsCellKind
	{
		None,
		Integer,
		Double,
		BoolAndBool,
	}

	public enum XlsExportOptimization
	{
		BySize,		// small size
		BySpeed		// high speed
	}

	public enum BrushStyle 
	{
		Clear = 0, 
		Solid = 1
	}
	
	public enum ColorItemType 
	{
		FontColor = 0, 
		BrushBKColor = 1, 
		BrushFGColor = 2, 
		BorderColor = 3
	}
}
