/*
 * Owns Filter objects for one DataView, and Rebuild ANDs together their non-empty expressions to
 * form the view's RowFilter.
 */
using System.Collections;
using System.Data;

namespace Dalrilin
{
	public class FilterColection : CollectionBase
	{
		public DataView mother;

		public FilterColection ( DataView mother )
		{
			this.mother = mother;
		}

		public virtual Filter Add()
		{
			Filter fil = new Filter ( this );
			this.List.Add(fil);
			return fil;
		}

		public void Rebuild()
		{
			string filter = "";

			foreach ( Filter fil in this)
			{
				string str = fil.FilterString;
				if ( str != null && str != "" ) 
				{
					if ( filter != "" )
						filter += " AND ";
					// Each expression is wrapped in parentheses, so "a=1" and "b>2" give "(a=1)
					// AND (b>2)"; with no non-empty filters, RowFilter becomes "".
					filter += "(" + str + ")";
				}
			}
			this.mother.RowFilter = filter;
		}
	}
}
