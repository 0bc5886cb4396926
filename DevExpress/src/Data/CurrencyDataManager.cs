/*
 * Connects a data controller to a WinForms CurrencyManager taken from a BindingContext, so that
 * the controller's current row and the manager's position follow each other, and so that commits,
 * cancels and new rows go through the manager. SetDataSource stores the source, member and
 * context, then resolves the manager between OnDataSourceChangeStart and OnDataSourceChangeEnd;
 * OnController_Reset resolves it again after the controller's source changes. The CurrencyManager
 * setter moves the CurrentChanged and ItemChanged subscriptions from the old manager to the new
 * one. The inCurrentEvent counter stops InternalSetCurrentRow and OnCurrentChanged from feeding
 * each other in a loop, and lockEditingModeSet makes CancelEdit and EndEdit return at once while a
 * commit or cancel is already running.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace DevExpress.Data 
{
	public class CurrencyDataManager : DataManager
	{
		/// <summary>
		/// Context used to look up the currency manager; while it is null, no manager is resolved
		/// and the list-lookup overrides fall back to the given source.
		/// </summary>
		BindingContext bindingContext;
		int inCurrentEvent;
		CurrencyManager currencyManager;
		int lockEditingModeSet = 0;
		
		public CurrencyDataManager() : base() 
		{
			inCurrentEvent = 0;
			currencyManager = null;
		}
		public override void Dispose() 
		{
			CurrencyManager = null;
			base.Dispose();
		}
		
		/// <summary>
		/// Returns true only when it moved the position back one row: with Count 5, Position 4 and
		/// index 4, Position becomes 3. The value -888888 only re-reads the manager's position
		/// through OnCurrentChanged.
		/// </summary>
		public override bool UpdateCurrentPosition(int index)
		{
			if(CurrencyManager == null) return false;

			if(index == -888888)
			{
				OnCurrentChanged(null, EventArgs.Empty);
				return false;
			}

			if(index > 0 && CurrencyManager.Position >= CurrencyManager.Count - 1 && index == CurrencyManager.Count - 1)
			{
				CurrencyManager.Position = CurrencyManager.Count - 2;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Prefers the list behind the binding context's manager; a failing lookup is swallowed and
		/// the given source is kept, and an IListSource is then unwrapped to its list.
		/// </summary>
		protected override object ExtractRealSource(object dataSource, string dataMember)
		{
			if(dataSource != null && bindingContext != null)
			{
				try 
				{
					CurrencyManager mgr = bindingContext[dataSource, dataMember] as CurrencyManager;

					if (mgr != null && mgr.List != null)
						dataSource = mgr.List;
				}
				catch {}
			}
			if(dataSource is IListSource) return (dataSource as IListSource).GetList();
			return dataSource;
		}

		protected override DataView GetValidDataView(object dataSource, string dataMember) 
		{
			if(dataSource == null) return null;

			try 
			{
				if(bindingContext != null) 
				{
					CurrencyManager cmgr = bindingContext[dataSource, dataMember] as CurrencyManager;
                    if (cmgr != null && cmgr.List is DataView)
						return cmgr.List as DataView;
				}
			}
			catch{}
			
			return base.GetValidDataView(dataSource, dataMember);
		}

		/// <summary>
		/// Keyed by source and member when the controller has no source, already holds a DataView
		/// or the source is an IListSource; otherwise keyed by the controller's own source object.
		/// </summary>
		protected CurrencyManager GetValidCurrencyManager(object controllerSource, object dataSource, string dataMember) 
		{
			if(bindingContext == null) return null;
			if(controllerSource == null || controllerSource is DataView ||
				dataSource is IListSource) 
				return bindingContext[dataSource, dataMember] as CurrencyManager;
			return bindingContext[controllerSource] as CurrencyManager;
		}

		protected override void OnController_Reset(object sender, System.EventArgs e)
		{
			// The controller's source is updated first so that the manager lookup below uses the
			// new list, and the base reset runs only once the manager is in place.
			UpdateDataControllerDataSource();
			if(bindingContext != null && DataController.DataSource != null) 
				CurrencyManager = GetValidCurrencyManager(DataController.DataSource, DataSource, DataMember);
			else 
				CurrencyManager = null;
			
			base.OnController_Reset (sender, e);
			
		}

		/// <summary>
		/// Only sets the flag and tells the controller; the manager is not called until EndEdit or
		/// CancelEdit.
		/// </summary>
		public override void BeginEdit() 
		{
			if(IsEditingMode) return;
			editingMode = true;
			
			DataController.SetEditingMode(EditingModeEnum.Start);
		}

		public override void CancelEdit()
		{
			if(lockEditingModeSet > 0) return;
			
			if(CurrencyManager == null) return;
			
			lockEditingModeSet ++;

			try 
			{
				CurrencyManager.CancelCurrentEdit();
				if(editingMode) 
				{
					// Resorting happens only if an edit had begun, and editingMode is cleared even
					// when the cancel throws.
					DataController.UpdateCurrentRowSorting();
				}
			} 
			finally 
			{
				lockEditingModeSet --;
				editingMode = false;
			}
			RaiseListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, CurrentRow, CurrentRow));
		}

		public override void EndEdit()
		{
			if(lockEditingModeSet > 0) return;
			if(CurrencyManager == null) return;

			// The flag is cleared before the commit and is restored in the catch block when
			// EndCurrentEdit fails, after which the exception is rethrown.
			bool prevEditingMode = IsEditingMode;

			editingMode = false;
			try 
			{
				lockEditingModeSet ++;
				// Position -1 means the manager has no current item, so there is nothing to
				// commit.
				if(CurrencyManager.Position > -1) 
				{
					CurrencyManager.EndCurrentEdit();
				}
				if(prevEditingMode)
				{
					DataController.UpdateCurrentRowSorting();
				}
			}
			catch 
			{
				lockEditingModeSet --;
				BeginEdit();
				editingMode = true;
				throw;
			}
			lockEditingModeSet --;
		}
		
		public override void ForceRefresh()
		{
			base.ForceRefresh();
			if(CurrencyManager != null) CurrencyManager.Refresh();
		}

		public override void AddNewRow(bool immediateAdd)
		{
			if(CurrencyManager != null)
			{
				if(immediateAdd)
				{
					// While InAddNewRow is set, OnItemChanged ignores whole-list changes raised by
					// AddNew; here it is cleared only on failure.
					DataController.InAddNewRow = true;
				}

				try 
				{
					CurrencyManager.AddNew();
				}
				catch
				{
					DataController.InAddNewRow = false;
					throw;
				}
			}
		}

		public override PropertyDescriptorCollection DataSourceItemProperties 
		{
			get
			{
				if(CurrencyManager == null) return base.DataSourceItemProperties;
				return CurrencyManager.GetItemProperties();
			}
		}

		public CurrencyManager CurrencyManager 
		{
			get { return currencyManager; }
			// Handlers are detached from the old manager before the field changes, so it no longer
			// drives this object; assigning the same manager does nothing.
			set 
			{
				if(CurrencyManager == value) return;
				if(CurrencyManager != null) 
				{
					CurrencyManager.CurrentChanged -= new EventHandler(OnCurrentChanged);
					CurrencyManager.ItemChanged -= new ItemChangedEventHandler(OnItemChanged);
				}
				currencyManager = value;
				if(CurrencyManager != null) 
				{
					CurrencyManager.CurrentChanged += new EventHandler(OnCurrentChanged);
					CurrencyManager.ItemChanged += new ItemChangedEventHandler(OnItemChanged);
				}
			}
		}

		protected virtual void OnItemChanged(object sender, ItemChangedEventArgs e)
		{
			// Index -1 marks a change to the whole list, which leads to a reset only when the
			// controller's source no longer equals the manager's list and no edit or add is in
			// progress.
			if(e.Index == -1) 
			{
				if(IsEditingMode || DataController.InAddNewRow) return;
				if(DataController.DataSource == null || CurrencyManager == null) return;
				if(!DataController.DataSource.Equals(CurrencyManager.List)) 
					DataController.DoReset();
			}
			else 
			{
				RaiseListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, e.Index, e.Index));
			}
		}

		/// <summary>
		/// With matching source, member and context, this is true if there is no context or if the
		/// manager it would resolve is the current one; without a controller source that resolved
		/// manager is null.
		/// </summary>
		public virtual bool CheckDataSource(object dataSource, string dataMember, BindingContext bindingContext)
		{
			if(DataSource == dataSource && DataMember == dataMember && this.bindingContext == bindingContext)
			{
				if(bindingContext == null) return true;
				object manager = null;
				if(DataController.DataSource != null) 
				{
					manager = GetValidCurrencyManager(DataController.DataSource, dataSource, dataMember);
				}
				if(manager == CurrencyManager) return true;
			}
			return false;
		}

		public virtual void SetDataSource(object dataSource, string dataMember, BindingContext bindingContext, bool always)
		{
			// A change of context alone does not get past this check unless always is true.
			if(!always && DataSource == dataSource && DataMember == dataMember) return;
			this.bindingContext = bindingContext;
			this.dataSource = dataSource;
			this.dataMember = dataMember;
			// Clearing the manager before OnDataSourceChangeStart detaches the old manager's
			// handlers for the whole change.
			CurrencyManager = null;
			OnDataSourceChangeStart();
			try 
			{
				if(bindingContext != null && DataController.DataSource != null) 
				{
					CurrencyManager = GetValidCurrencyManager(DataController.DataSource, dataSource, dataMember);
				}
				else 
				{
					CurrencyManager = null;
				}
			}
			finally 
			{
				OnDataSourceChangeEnd();
			}
		}

		public override void InternalSetCurrentRow(int value)
		{
			// When called from OnCurrentChanged, only the base update runs, so the position is not
			// written back to the manager.
			if(inCurrentEvent > 0) 
			{
				base.InternalSetCurrentRow(value);
				return;
			}
			
			inCurrentEvent ++;
			try 
			{	
				if(!DataController.IsGroupMode || !DataController.IsGroupRow(value))
				{
					// A new row is not pushed to the manager; for a group row, the position goes
					// to the data row that its group info resolves to.
					if(CurrencyManager != null && !DataController.IsNewRow(value))
						CurrencyManager.Position = DataController.DataAdapter.GetRowHandle(value);
					currentRowHandle = value;
				}
				else 
				{
					currentRowHandle = value;
					CustomDataController.GroupRowInfo info = DataController.GetGroupRowInfo(value);
					if(info != null && CurrencyManager != null) 
					{
						CurrencyManager.Position = DataController.DataAdapter.GetRowHandle(DataController.GetDataRowHandleByGroupInfo(info));
					}
				}
			}
			finally 
			{
				inCurrentEvent --;
			}
		}

		protected virtual void OnCurrentChanged(object sender, EventArgs e)
		{
			if(inCurrentEvent > 0) return;
			// Converts the manager position to a controller handle; the counter makes any
			// InternalSetCurrentRow call reached through this assignment take its base path.
			int row = DataController.DataAdapter.RealRowHandleToAdapterHandle(CurrencyManager.Position);
			
			inCurrentEvent ++;
			try 
			{
				CurrentRow = row;
			} 
			finally 
			{
				inCurrentEvent --;
			}
		}
	}
}
