/*
 * Records, for each master row handle, the detail lists opened for it, each with its controller
 * and relation index. MasterRowInfoCollection finds rows by handle, and each MasterRowInfo keeps
 * its details in a RowDetailInfoCollection in which order matters: relation index -1 resolves to
 * the first detail, and MakeVisible moves a detail to the front so that -1 resolves to it from
 * then on. All searches are linear and return the first match, and adding never checks for
 * duplicates.
 */
using System;
using System.Collections;

namespace DevExpress.Data {
	public class MasterRowInfo {
		object masterRowView;
		int masterRowHandle;
		RowDetailInfoCollection details;
		public MasterRowInfo(int masterRowHandle, object masterRowView) {
			this.masterRowHandle = masterRowHandle;
			this.masterRowView = masterRowView;
			details = new RowDetailInfoCollection();
		}
		public RowDetailInfoCollection Details { get { return details; } }
		/// <summary>
		/// The back-reference is set before the detail is added; a second detail with the same
		/// relation index is still added, but GetRelation keeps returning the earlier one.
		/// </summary>
		public virtual RowDetailInfo AddDetailInfo(object controller, IList detailList, int relationIndex) {
			RowDetailInfo info = new RowDetailInfo(controller, detailList, relationIndex);
			info.SetRowInfo(this);
			Details.Add(info);
			return info;
		}
		public object MasterRowView { get { return masterRowView; } }
		/// <summary>
		/// FindRowHandle matches on the current value, so changing it changes which lookups find
		/// this entry.
		/// </summary>
		public int MasterRowHandle { get { return masterRowHandle; } set { masterRowHandle = value; } }
		public bool IsExistsRelation(int relationIndex) {
			if(relationIndex == -1 && Details.Count > 0) return true;
			return GetRelation(relationIndex) != null;
		}
		/// <summary>
		/// Matches by reference, not by Equals.
		/// </summary>
		public RowDetailInfo GetInfoByController(object controller) {
			for(int i = 0; i < Details.Count; i ++) {
				RowDetailInfo info = Details[i];
				if(info.Controller == controller) return info;
			}
			return null;
		}
		/// <summary>
		/// With details whose relation indexes are [2, 0], -1 returns the one with 2 and 0 returns
		/// the second; an empty list gives null for any index.
		/// </summary>
		public RowDetailInfo GetRelation(int relationIndex) {
			if(relationIndex == -1 && Details.Count > 0) return Details[0];
			for(int i = 0; i < Details.Count; i ++) {
				RowDetailInfo info = Details[i];
				if(info.RelationIndex == relationIndex) return info;
			}
			return null;
		}
		/// <summary>
		/// An unknown relation index is ignored.
		/// </summary>
		public virtual void MakeVisible(int relationIndex) {
			RowDetailInfo info = GetRelation(relationIndex);
			if(info == null) return;
			Details.MoveToUp(info);
		}
	}

	public class RowDetailInfo {
		MasterRowInfo rowInfo;
		object controller;
		IList detailList;
		int relationIndex;
		public RowDetailInfo(object controller, IList detailList, int relationIndex) {
			this.controller = controller;
			this.detailList = detailList;
			this.relationIndex = relationIndex;
			rowInfo = null;
		}
		protected internal void SetRowInfo(MasterRowInfo rowInfo) { this.rowInfo = rowInfo; }
		public MasterRowInfo RowInfo { get { return rowInfo; } }
		public object Controller { get { return controller; } }
		public object DetailList { get { return detailList; } }
		public int RelationIndex { get { return relationIndex; } }
	}

	public class RowDetailInfoCollection : System.Collections.CollectionBase {
		public RowDetailInfo this[int index] {
			get { return List[index] as RowDetailInfo; }
		}
		public int Add(RowDetailInfo info) {
			return List.Add(info);
		}
		public void Remove(RowDetailInfo info) {
			List.Remove(info);
		}
		public int IndexOf(RowDetailInfo info) {
			return List.IndexOf(info);
		}
		/// <summary>
		/// Works on InnerList, so the CollectionBase hooks are not called; [A, B, C] with C becomes
		/// [C, A, B], and an item that is already first or absent is left alone.
		/// </summary>
		public void MoveToUp(RowDetailInfo info) {
			int indx = InnerList.IndexOf(info);
			if(indx == 0 || indx < 0) return;
			InnerList.RemoveAt(indx);
			InnerList.Insert(0, info);
		}
	}

	public class MasterRowInfoCollection : System.Collections.CollectionBase {
		public virtual MasterRowInfo FindRowHandle(int masterRowHandle) {
			foreach(MasterRowInfo info in this) {
				if(info.MasterRowHandle == masterRowHandle) return info;
			}
			return null;
		}
		public virtual void MakeVisible(int masterRowHandle, int relationIndex) {
			MasterRowInfo info = FindRowHandle(masterRowHandle);
			if(info == null) return;
			info.MakeVisible(relationIndex);
		}
		public virtual RowDetailInfo FindDetail(int masterRowHandle, int relationIndex) {
			MasterRowInfo rowInfo = FindRowHandle(masterRowHandle);
			if(rowInfo == null) return null;
			return rowInfo.GetRelation(relationIndex);
		}
		/// <summary>
		/// Searches the details of every master row in order; a null controller returns null at
		/// once.
		/// </summary>
		public virtual RowDetailInfo FindController(object controller) {
			if(controller == null) return null;
			foreach(MasterRowInfo rowInfo in this) {
				RowDetailInfo info = rowInfo.GetInfoByController(controller);
				if(info != null) return info;
			}
			return null;
		}
		public virtual bool IsExistsDetail(int masterRowHandle, int relationIndex) {
			return FindDetail(masterRowHandle, relationIndex) != null;
		}
		/// <summary>
		/// True when the row has any detail, because -1 matches the first detail.
		/// </summary>
		public virtual bool IsExistsDetail(int rowHandle) {
			return FindDetail(rowHandle, -1) != null;
		}
		public MasterRowInfo this[int index] {
			get { return List[index] as MasterRowInfo; }
		}
		public virtual int Add(MasterRowInfo info) {
			return List.Add(info);
		}
		/// <summary>
		/// A duplicate handle is accepted, but FindRowHandle will return the earlier entry.
		/// </summary>
		public virtual MasterRowInfo Add(int masterRowHandle, object masterRowObject) {
			MasterRowInfo info = new MasterRowInfo(masterRowHandle, masterRowObject);
			Add(info);
			return info;
		}
		public virtual void Remove(MasterRowInfo info) {
			List.Remove(info);
		}
	}
}
