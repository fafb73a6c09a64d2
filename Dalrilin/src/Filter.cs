/*
 * Holds one filter expression; assigning FilterString makes the owning FilterColection rebuild the
 * combined row filter.
 */
namespace Dalrilin
{
	public class Filter
	{
		private FilterColection mother;
		private string _filterstring = "";

		// Constructor
		public Filter ( FilterColection mother )
		{ 
			this.mother = mother;
		}

		// Properties
		public string FilterString
		{
			get
			{ 
				return this._filterstring;
			}
			set
			{ 
				this._filterstring = value;
				this.mother.Rebuild();
			}
		}
	}
}
