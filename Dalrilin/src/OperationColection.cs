/*
 * Stores named operations, each an OpFunction with a bool array; handlers are looked up by name,
 * and one index can be read across all the arrays.
 */
using System.Collections;

namespace Dalrilin
{
	public class OperationColection : CollectionBase
	{
		private struct Operation
		{
			public string OpName;
			public OpFunction func;
			public bool[] VisibilityTab;
		}

		public virtual void Add ( string Name, OpFunction OperationHandler, bool[] VisibilityTab ) 
		{
			Operation op;

			op.OpName = Name;
			op.func = OperationHandler;
			op.VisibilityTab = VisibilityTab;

			this.List.Add(op);
		}

		public virtual OpFunction this[string Name]
		{
			get
			{
				// Linear search by exact, case-sensitive name; the first match wins, and no match
				// throws DalrilinException.
				foreach (Operation op in this)
					if (op.OpName == Name)
						return op.func;

				throw new DalrilinException ("Operaton not found");
			}
		}


		public bool[] GetVisibilityTab ( int n )
		{
			bool[] val = new bool[this.Count];

			for ( int i=0; i<this.Count; i++ )
			{
				// Every stored array needs more than n entries: GetVisibilityTab(2) reads element
				// 2 of each operation's array, in insertion order.
				val[i] = ((Operation)this.List[i]).VisibilityTab[n];
			}
		
			return val;
		}
	}
}
