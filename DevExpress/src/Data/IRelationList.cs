/*
 * Lets a list expose master-detail relations: a name, an emptiness check and a detail list for
 * each row and relation index.
 */
using System.Collections;

namespace DevExpress.Data
{
	public interface IRelationList
	{
		string GetRelationName(int index, int relationIndex);
		int RelationCount { get; }
		bool IsMasterRowEmpty(int index, int relationIndex);
		IList GetDetailList(int index, int relationIndex);
	}
}
