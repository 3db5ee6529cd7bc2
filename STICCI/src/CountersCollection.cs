using System.Collections.Generic;

namespace STICCI
{
	public class CountersCollection
	{
		/// <summary>
		/// Items are stored as nullable, but every entry added is non-null. The getters read
		/// .Value, which would throw on a null entry.
		/// </summary>
		List<Item?> itemsList;

		/// <summary>
		/// Structure that will contain the counters and all of its propreties (fullname for list, shortname for graph, and type of data)
		/// </summary>
		public struct Item {
			internal int id;
			public string FullName;
			public string ShortName;
			public bool isSeparator;
			public DataTypeChange? type;

			/// <summary>
			/// Create item containing a counter that will be calculated when needed
			/// </summary>
			/// <param name="Id">Id of the item, that will be its index in the list of items of the collection</param>
			/// <param name="FullName">Full name to be shown in the list of counters in the GUI</param>
			/// <param name="ShortName">Short name to be shown in the graph plot</param>
			/// <param name="type">Type of counter</param>
			public Item(int Id, string FullName, string ShortName, DataTypeChange type)
			{
				id = Id;
				this.FullName = FullName;
				this.ShortName = ShortName;
				isSeparator = false;
				this.type = type;
			}
			/// <summary>
			/// Create for item a separator
			/// </summary>
			/// <param name="Id">Id of the item, that will be its index in the list of items of the collection</param>
			public Item(int Id)
			{
				this.id = Id;
				FullName = "---------------------------------------";
				ShortName = "----";
				isSeparator = true;
				type = null;
			}

		}

		/// <summary>
		/// Constructor of the the collection
		/// </summary>
		public CountersCollection()
		{
			// Each id is the current count, so it equals the item's index in the list. Reordering
			// or inserting items changes the ids that follow.
			itemsList = new List<Item?>();
			itemsList.Add(new Item(itemsList.Count, "Most citing authors", "Citing Authors", DataTypeChange.CitingAuthors));
			itemsList.Add(new Item(itemsList.Count, "Most cited authors", "Cited Authors", DataTypeChange.CitedAuthors));
			itemsList.Add(new Item(itemsList.Count, "Most citing+cited authors", "Citing+cited Authors", DataTypeChange.CitingAndCitedAuthors));
			// Separators are entries in the list too. They take an index and a full name, so
			// GetCountersFullNames includes the dashed lines.
			itemsList.Add(new Item(itemsList.Count)); //Spacer
			itemsList.Add(new Item(itemsList.Count, "Most citing journals", "Citing Journals", DataTypeChange.CitingJournals));
			itemsList.Add(new Item(itemsList.Count, "Most cited journals", "Cited Journals", DataTypeChange.CitedJournals));
			itemsList.Add(new Item(itemsList.Count, "Most citing+cited journals", "Citing+cited Journals", DataTypeChange.CitingAndCitedJournals));
			itemsList.Add(new Item(itemsList.Count)); //Spacer
			itemsList.Add(new Item(itemsList.Count, "Most citing years", "Citing Years", DataTypeChange.CitingYears));
			itemsList.Add(new Item(itemsList.Count, "Most cited years", "Cited Years", DataTypeChange.CitedYears));
			itemsList.Add(new Item(itemsList.Count, "Most citing+cited years", "Citing+cited Years", DataTypeChange.CitingAndCitedYears));
			itemsList.Add(new Item(itemsList.Count)); //Spacer
			itemsList.Add(new Item(itemsList.Count, "Most citing author keywords", "Author Keywords", DataTypeChange.AuthorKeywords));
			itemsList.Add(new Item(itemsList.Count, "Most citing index keywords", "Index Keywords", DataTypeChange.IndexKeywords));
			itemsList.Add(new Item(itemsList.Count)); //Spacer
			itemsList.Add(new Item(itemsList.Count, "Most cited affiliations", "Affiliations", DataTypeChange.Affiliations));
			itemsList.Add(new Item(itemsList.Count, "Most citing countries", "Countries", DataTypeChange.Countries));
			itemsList.Add(new Item(itemsList.Count, "Most citing cities", "Cities", DataTypeChange.Cities));
		}
		/// <summary>
		/// Gets the list of the counters' full names
		/// </summary>
		/// <returns>Array of strings with the full names of the counters</returns>
		public string[] GetCountersFullNames()
        {
			// The array matches the list order and length, separators included, so GUI list
			// positions map straight to item ids.
			string[] fullNames = new string[itemsList.Count];
			int i = 0;
            foreach (Item? itemNull in itemsList)
            {
				Item item = itemNull.Value;
				fullNames[i++] = item.FullName;
			}
			return fullNames;
        }
		/// <summary>
		/// Gets the properties of the counter that has the given full name
		/// </summary>
		/// <param name="fullName">Full name of the counter</param>
		/// <returns>Item of the collection with the counter and its properties (if it isn't found it will result in default (empty) Item instance</returns>
		public Item GetItem(string fullName)
        {
			foreach (Item? itemNull in itemsList)
			{
				Item item = itemNull.Value;
				// Full names are compared exactly, with case sensitivity.
				if (item.FullName == fullName)
					return item;
			}
			// If nothing is found, a default Item is returned, with null names, id 0, isSeparator
			// false and a null type. Callers should check type or FullName.
			return new Item();
		}
		/// <summary>
		/// Gets the number of items that aren't separators
		/// </summary>
		/// <returns>Amount of counters that we can do (in other words, amount of items that aren't separators between listboxes items)</returns>
		public int GetNumberNotSeparators()
        {
			int retVal = 0;
			foreach (Item? itemNull in itemsList)
			{
				Item item = itemNull.Value;
				// Only real counters are counted. With the current list, that is 14 of 18 items.
				if (!item.isSeparator)
					retVal++;
			}
			return retVal;
        }
	}
}
