using System.Collections.Generic;

namespace de.allalia.Framework.Modules
{
    /// <summary>
    /// Die Links eines Moduls in der Reihenfolge ihrer Anzeige.
    /// </summary>
    public class NavLinkItemList : List<NavLinkItem>
    {
        /// <summary>
        /// Fügt einen Link mit dem Text hinzu.
        /// </summary>
        public void AddItem(string text)
        {
            Add(new NavLinkItem() { Text = text });
        }

        /// <summary>
        /// Fügt einen Trenner ohne Text und ohne Tag hinzu.
        /// </summary>
        public void AddDummy()
        {
            Add(new NavLinkItem() { Text = string.Empty });
        }
    }
}
