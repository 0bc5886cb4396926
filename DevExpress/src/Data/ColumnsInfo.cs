/*
 * Describes a table's columns: DataColumnInitInfo carries the values that DataColumnInfo.Init
 * copies into a column, and DataColumnsInfo keeps the columns both in a list read by position and
 * in a hashtable keyed by name. Add registers a column under its name and appends it to the list.
 * RemoveAt shifts later positions down, and UpdateNames rebuilds the name table from the list. The
 * int indexer uses list position, while GetColumnHandle returns the Handle stored on the column,
 * so the two match only while they are kept equal.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace DevExpress.Data {
	public class DataColumnInitInfo {
		public string Name;
		public string Caption;
		public PropertyDescriptor PropertyDescriptor;
		public Type Type;
		public bool ReadOnly;
		public int Handle;
		public DataColumnInitInfo(PropertyDescriptor p, string name, string caption, Type type, bool readOnly, int handle) {
			this.Name = name;
			this.Type = type;
			this.ReadOnly = readOnly;
			this.Handle = handle;
			this.Caption = caption;
			this.PropertyDescriptor = p;
		}
	}
	
	public class DataColumnInfo {
		DataColumnsInfo columns;
		int handle;
		ColumnSortOrder sortOrder;
		Type type;
		string name, caption;
		bool readOnly;
		PropertyDescriptor propertyDescriptor;
		/// <summary>
		/// New columns start unsorted, with empty name and caption and no type or descriptor, until
		/// Init fills them.
		/// </summary>
		internal DataColumnInfo(DataColumnsInfo columns) {
			this.columns = columns;
			this.sortOrder = ColumnSortOrder.None;
			this.type = null;
			this.caption = this.name = "";
			this.propertyDescriptor = null;
		}
		public virtual void Init(DataColumnInitInfo initInfo) {
			this.name = initInfo.Name;
			this.readOnly = initInfo.ReadOnly;
			this.type = initInfo.Type;
			this.handle = initInfo.Handle;
			this.caption = initInfo.Caption;
			this.propertyDescriptor = initInfo.PropertyDescriptor;
		}
		public PropertyDescriptor PropertyDescriptor { get { return propertyDescriptor; } }
		public string Caption { get { return caption; } }
		public string Name { get { return name; } }
		public Type Type { get { return type; } }
		public bool ReadOnly { get { return readOnly; }}
		/// <summary>
		/// Sort order is the only column state that can change after Init; DoSort and
		/// SortColumnInfoCollection read it.
		/// </summary>
		public ColumnSortOrder SortOrder { get { return sortOrder; } set { sortOrder = value; } }
		public int Handle { get { return handle; } }
	}

	public class DataColumnsInfo {
		ArrayList columns;
		Hashtable columnNames;
		internal DataColumnsInfo() {
			columns = new ArrayList();
			columnNames = new Hashtable();
		}
		
		protected virtual Hashtable ColumnNames { get { return columnNames; } }

		public virtual int Count {
			get {
				return columns.Count;
			}
		}
		public virtual void UpdateNames() {
			ColumnNames.Clear();
			for(int i = 0; i < Count; i++) {
				DataColumnInfo column = this[i];
				// With duplicate names the last column wins: for names "A","B","A" at positions 0
				// to 2, "A" maps to position 2.
				ColumnNames[column.Name] = column;
			}
		}
		public virtual DataColumnInfo this[int handle] {
			get {
				// Out-of-range positions return null instead of throwing.
				if(handle < 0) return null;
				if(columns == null || columns.Count <= handle) return null;
				return columns[handle] as DataColumnInfo;
			}
		}
		public virtual DataColumnInfo this[string name] {
			get {
				if(columns == null || name == null) return null;
				// Hashtable string keys compare case-sensitively, so "name" does not find "Name".
				return ColumnNames[name] as DataColumnInfo;
			}
		}
		public IEnumerator GetEnumerator() {
			return columns.GetEnumerator();		
		}
		public virtual int GetColumnHandle(string name) {
			DataColumnInfo column = this[name];
			if(column != null) return column.Handle;
			// -1 means no column has that name.
			return -1;
		}
		public virtual void Clear() {
			columns.Clear();
			ColumnNames.Clear();
		}
		public virtual void Add(DataColumnInfo column) {
			// A duplicate name overwrites the earlier entry, so name lookup then finds the newer
			// column.
			ColumnNames[column.Name] = column;
			columns.Add(column);
			Changed(null);
		}
		public virtual void RemoveAt(int handle) {
			// An out-of-range handle throws from the ArrayList indexer.
			string column = (columns[handle] as DataColumnInfo).Name;
			// The name entry is dropped only if it still refers to this column, so a later column
			// with the same name stays findable.
			if(ColumnNames[column] == columns[handle])
				ColumnNames.Remove(column);
			columns.RemoveAt(handle);
			Changed(null);
		}
		/// <summary>
		/// Hook called after Add and RemoveAt; Clear does not call it.
		/// </summary>
		protected virtual void Changed(DataColumnInfo column) {
		}
	}
}
