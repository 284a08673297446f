/*
 * A typed list of GirdColumnElement. It gives each inserted column a unique default name when it
 * has none and vetoes renames that would repeat an existing column's name.
 */
namespace ZENLEREX.Win.Reporting.Basics.Cartography
{
    using System.Collections;

    public class GridColumnCollection : CollectionBase
    {
        public void Add(GirdColumnElement emp)
        {
            base.List.Add(emp);
        }

        /// <summary>
        /// Compares the proposed name exactly with every column and clears Change at the first
        /// match.
        /// </summary>
        private void _GirdColumnElement_NameChangeBeforeEvent(string sName, GirdColumnElement.AttributeChangeEventArgs AttributeChange)
        {
            for (int i = 0; i < base.Count; i++)
            {
                if (sName == this[i].Name)
                {
                    AttributeChange.Change = false;
                    return;
                }
            }
        }

        public void Remove(GirdColumnElement emp)
        {
            base.List.Remove(emp);
        }

        /// <summary>
        /// Runs before CollectionBase adds the item, so Count and the indexer do not yet include
        /// the new column.
        /// </summary>
        protected override void OnInsert(int index, object value)
        {
            GirdColumnElement element = (GirdColumnElement) value;
            // Subscribed before the name is set. The name is still empty at that point, so the
            // first assignment skips the event.
            element.NameChangeBeforeEvent += new GirdColumnElement.NameChangeEventHandler(this._GirdColumnElement_NameChangeBeforeEvent);
            if (element.Name == string.Empty)
            {
                // Default names come from the insert position, counted on past names in use.
                // Example: a third column added to the end becomes "Column2".
                int iNumber = index;
                for (int i = 0; i < base.Count; i++)
                    if (this[i].Name == "Column" + iNumber.ToString())
                    {
                        iNumber++;
                        // The scan restarts after each bump, because an earlier column may hold
                        // the new candidate. With Column3 then Column2 present, an insert at index
                        // 2 becomes Column4.
                        i = -1;
                    }
                element.Name = "Column" + iNumber.ToString();
            }
        }

        public GirdColumnElement this[int index]
        {
            get
            {
                return (GirdColumnElement) base.List[index];
            }
        }
    }
}
