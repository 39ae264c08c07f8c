using System.Collections.Generic;

namespace de.allalia.Libraries.Components.Collections
{
	/// <summary>
	/// A dictionary whose indexer answers default(TValue) for a missing key instead of throwing;
	/// setting a missing key adds it.
	/// </summary>
	public class NullableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
	{
		public NullableDictionary()
		{
		}

		public NullableDictionary(IDictionary<TKey, TValue> dictionary)
			: base(dictionary)
		{
		}

		public new TValue this[TKey key]
		{
			get
			{
				TValue value;
				if (TryGetValue(key, out value))
					return value;
				return default(TValue);
			}
			set
			{
				base[key] = value;
			}
		}
	}
}
