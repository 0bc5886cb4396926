/*
 * Adapts an IList or IBindingList source. Edit, add and delete rights come from the binding list
 * when present, and otherwise from the list's read-only and fixed-size flags. Sorting and
 * filtering depend on optional interfaces exposed through the adapter. Columns are built from a
 * property set found by asking the list itself, then the data manager, then the first item.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;

namespace DevExpress.Data {
	public class ListDataController : MasterViewDataController {
		public ListDataController(DataManager manager) : base(manager) {
		}
		
		public ListDataAdapter DataAdapter {
			get {
				return base.DataAdapter as ListDataAdapter;
			}
		}
		public override bool AllowNew { 
			get { 
				return IsReady && DataAdapter.AllowNew; 
			} 
		}
		public override bool AllowEdit { 
			get { 
				return IsReady && (DataAdapter.BindingList != null ? DataAdapter.BindingList.AllowEdit : !DataAdapter.List.IsReadOnly); 
			} 
		}
		public override bool AllowDelete { 
			get { 
				if( !IsReady ) return false;
				if( DataAdapter.BindingList != null )
					return DataAdapter.BindingList.AllowRemove;
				// A plain IList without IBindingList can be deleted from unless it is read-only or fixed-size.
				return DataAdapter.List != null && !DataAdapter.List.IsReadOnly && !DataAdapter.List.IsFixedSize; 
			} 
		}
		public override bool IsReady { get { return DataAdapter.List != null; } }
		public override bool CanFilter { 
			get { return DataAdapter.XtraRowFilter != null;	}
		}

		protected override CustomDataAdapter CreateDataAdapter() {
			return new ListDataAdapter(this);
		}

		public override bool CanSort { 
			get {
				if(!IsReady) return false;
				if(DataAdapter.XtraSortable != null) return DataAdapter.XtraSortable.SupportsSorting;
				if(DataAdapter.XtraSortableEx != null) return DataAdapter.XtraSortableEx.SupportsSorting;
				// With no sorting interface, sorting is allowed once there are rows, or when the
				// list can describe its item properties without rows.
				return DataRowCount > 0 || DataAdapter.List is ITypedList;
			} 
		}

		public override bool CanSortColumn(int columnHandle) {
			if(!CanSort) return false;
			// Each column is checked through its PropertyDescriptor, which LoadColumnDefinitions
			// set from Properties.
			if(DataAdapter.XtraSortable != null) return DataAdapter.XtraSortable.CanSortColumn(Columns[columnHandle].PropertyDescriptor);
			if(DataAdapter.XtraSortableEx != null) return DataAdapter.XtraSortableEx.CanSortColumn(Columns[columnHandle].PropertyDescriptor);
			
			return true;
		}
		protected override void LoadColumnDefinitions() {
			if(!IsReady) return;
			Columns.Clear();
			PropertyDescriptorCollection props = Properties;
			if(props == null) return;
			for(int c = 0; c < props.Count; c++) {
				PropertyDescriptor pr = props[c];
				DataColumnInfo dci = CreateDataColumnInfo();
				// The descriptor index becomes the column index, so column order follows the order
				// of Properties.
				dci.Init(new DataColumnInitInfo(pr, pr.Name, pr.DisplayName, pr.PropertyType, pr.IsReadOnly, c));
				Columns.Add(dci);
			}
		}

		/// <summary>
		/// Precedence is IXtraList columns, then ITypedList item properties, then the manager's
		/// DataSourceItemProperties, then the runtime properties of row 0. An empty list with none
		/// of these gives null, so no columns load until rows appear.
		/// </summary>
		protected virtual PropertyDescriptorCollection Properties {
			get {
				if(IsReady) {
					//first step - check for special list interface
					if(DataAdapter.List is IXtraList) return (DataAdapter.List as IXtraList).GetColumns();
					if(DataAdapter.List is ITypedList) return (DataAdapter.List as ITypedList).GetItemProperties(null);
					PropertyDescriptorCollection pdc = this.DataManager.DataSourceItemProperties;
					if(pdc != null) return pdc;
					//second step - get type from first object
					if(DataAdapter.List != null && DataAdapter.TotalRowCount > 0) {
						pdc = TypeDescriptor.GetProperties(DataAdapter.GetRow(0));
						if(pdc == null || pdc.Count == 0) return null;
						return pdc;
					}
				}
				return null;
			}
		}
	}
}
