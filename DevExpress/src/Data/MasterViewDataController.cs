/*
 * Tracks which master rows have expanded detail views, keyed by row handle, and keeps those
 * records in step as rows are added, removed or moved. Expanding finds or creates a MasterRowInfo
 * for the row and adds a RowDetailInfo holding the child controller and child list, then raises an
 * expanded event. Collapsing removes the record, disposes its controller and raises a collapsed
 * event. PushDetail sets one row's details aside and PopDetail reattaches them under a new handle.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;

namespace DevExpress.Data {
	public abstract class MasterViewDataController : CustomDataController {
		MasterRowInfoCollection detailsInfo;
		/// <summary>
		/// Holds one row's details between PushDetail and PopDetail; a second PushDetail before
		/// PopDetail drops the first one.
		/// </summary>
		MasterRowInfo stackDetail = null;

		public MasterViewDataController(DataManager manager) : base(manager) {
			detailsInfo = new MasterRowInfoCollection();
		}
		protected MasterRowInfoCollection  DetailsInfo { get { return detailsInfo; } }

		public object GetDetailDataViewController(int rowHandle, int relationIndex) {
			MasterRowInfo mri = DetailsInfo.FindRowHandle(rowHandle);
			if(mri == null || mri.Details.Count == 0) return null;
			
			// -1 picks the row's first entry in Details instead of matching a relation.
			if(relationIndex == -1 ) return mri.Details[0].Controller;
			
			RowDetailInfo ri = mri.GetRelation(relationIndex);
			if(ri != null) return ri.Controller;
			return null;
		}

		public override void CollapseAllDetails() {
			// Walks backward because RemoveDetailInfo takes entries out of DetailsInfo during the
			// loop.
			for( int c = DetailsInfo.Count - 1; c > -1; c -- )
				RemoveDetailInfo( DetailsInfo[ c ] );
		}

		public override void CollapseDetails(int rowHandle) {
			MasterRowInfo ri = detailsInfo.FindRowHandle( rowHandle );
			if(ri == null) return;
			RemoveDetailInfo( ri );
		}

		public override void CollapseDetail(object controller) {
			RowDetailInfo ri = DetailsInfo.FindController(controller);
			if(ri == null) return;
			RemoveDetailInfo(ri);
		}

		public override void CollapseDetail(int rowHandle, int relationIndex) {
			RowDetailInfo ri = DetailsInfo.FindDetail(rowHandle, relationIndex);
			if(ri == null) return;
			RemoveDetailInfo(ri);
		}

		public RowDetailInfo ExpandDetail(int rowHandle, int relationIndex, object controller) {
			RowDetailInfo ri = DetailsInfo.FindDetail(rowHandle, relationIndex);
			// An already open detail is returned as is, and the passed controller is then ignored.
			if(ri != null) return ri;
			return CreateChildDataView(rowHandle, relationIndex, controller);
		}

		public MasterRowInfo GetDetail(int masterRowHandle) {
			return DetailsInfo.FindRowHandle(masterRowHandle);
		}

		protected override void PushDetail(int rowHandle) {
			stackDetail = null;
			MasterRowInfo ri = DetailsInfo.FindRowHandle(rowHandle);
			if(ri == null) return;
			stackDetail = ri;
			DetailsInfo.Remove(ri);
		}

		protected override void PopDetail(int rowHandle) {
			if(stackDetail == null) return;
			stackDetail.MasterRowHandle = rowHandle;
			DetailsInfo.Add(stackDetail);
			stackDetail = null;
		}

		/// <summary>
		/// Shifts stored master handles at or after rowHandle by one. For example, deleting row 3
		/// first collapses row 3's details, and a record for row 5 then becomes row 4; adding at
		/// row 3 moves a record for row 3 to 4.
		/// </summary>
		protected override void UpdateDetails(int rowHandle, bool added) {
			int inc = added ? 1 : -1;
			if(!added) CollapseDetails(rowHandle);
			for(int c = DetailsInfo.Count - 1; c >= 0; c --) {
				MasterRowInfo ri = detailsInfo[c];
				if(ri.MasterRowHandle >= rowHandle)
					ri.MasterRowHandle += inc;
			}
		}
		
		protected virtual void DoRemoveDetailInfo(MasterRowInfo rowInfo) {
			DetailsInfo.Remove(rowInfo);
			// Each detail goes through RemoveDetailInfo so its controller is disposed and a
			// collapsed event fires; the loop runs backward because each call removes from
			// Details.
			for(int c = rowInfo.Details.Count - 1; c >= 0; c --) 
				RemoveDetailInfo(rowInfo.Details[c]);
		}

		protected void RemoveDetailInfo(MasterRowInfo rowInfo) {
			if(rowInfo != null) DoRemoveDetailInfo(rowInfo);
		}

		protected void RemoveDetailInfo(RowDetailInfo ri) {
			if(ri == null) return;
			ri.RowInfo.Details.Remove( ri );
			// The controller is cast to Component, so a non-null controller that is not a
			// Component throws InvalidCastException.
			if(ri.Controller != null) {
				((Component)ri.Controller).Dispose();
			}
			RaiseMasterRowCollapsed(new DataMasterRowEventArgs(ri.RowInfo.MasterRowHandle , ri.RelationIndex, ri));
		}

		protected RowDetailInfo CreateChildDataView(int rowHandle, int relationIndex, object controller) {
			// Group rows cannot own details, so nothing is created for them.
			if(IsGroupRow(rowHandle)) return null;
			MasterRowInfo rowInfo = DetailsInfo.FindRowHandle( rowHandle );
			// The row record is created on the first expansion and holds the master row object.
			if(rowInfo == null) rowInfo = DetailsInfo.Add(rowHandle, GetMasterRowObject(rowHandle));
			
			RowDetailInfo ri = rowInfo.AddDetailInfo(controller, GetChildDataView(rowHandle, relationIndex), relationIndex);
			RaiseMasterRowExpanded(new DataMasterRowEventArgs(ri.RowInfo.MasterRowHandle, ri.RelationIndex, ri));
			return ri;
		}

		public virtual bool IsMasterRow(int rowHandle) {
			if(IsGroupRow(rowHandle)) return false;
			return true;
		}

		public override bool IsMasterDataView { 
			get {
				return IsReady && DataAdapter.RelationList != null && DataAdapter.RelationList.RelationCount > 0;
			}
		}

		public virtual IList GetChildDataView(int rowHandle, int relationIndex) {
			int masterRowHandle = DataAdapter.GetRowHandle(rowHandle);
			if(!IsMasterRow(masterRowHandle)) {
				return null;
			}

			// The manager's own child list is tried first; the relation list is only a fallback.
			IList d = DataManager.GetChildDataView(rowHandle, relationIndex);
			if(d != null)
				return d;
			if(DataAdapter.RelationList == null) 
				return null;
			return DataAdapter.RelationList.GetDetailList(masterRowHandle, relationIndex);
		}

		protected virtual object GetMasterRowObject(int rowHandle) {
			rowHandle = DataAdapter.GetRowHandle(rowHandle);
			return DataAdapter.GetRow(rowHandle);
		}

		public virtual bool IsMasterRowEmpty(int rowHandle, int relationIndex) {
			int masterRowHandle = DataAdapter.GetRowHandle(rowHandle);
			// Relation indexes at or past RelationCount, and group rows, count as empty.
			if(relationIndex >= RelationCount || !IsMasterRow(masterRowHandle)) return true;
			return DataAdapter.RelationList.IsMasterRowEmpty(masterRowHandle, relationIndex);
		}

		public virtual int RelationCount { 
			get { 
				if(!IsMasterDataView) return 0;
				return DataAdapter.RelationList.RelationCount;
			} 
		}

		public virtual string GetRelationName(int index, int relationIndex) {
			if(RelationCount <= 0) return "";
			return DataAdapter.RelationList.GetRelationName(DataAdapter.GetRowHandle(index), relationIndex);
		}

		public bool IsExistDetailDataView( int rowHandle, int relationIndex ) {
			return detailsInfo.IsExistsDetail( rowHandle, relationIndex );
		}

		public bool IsExistDetailDataView( int rowHandle ) {
			return detailsInfo.IsExistsDetail( rowHandle, -1 );
		}
	}
}
