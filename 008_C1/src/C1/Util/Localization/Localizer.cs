namespace C1.Util.Localization
{
	using System.Collections;
	using System.Globalization;

	/// <summary>
	/// Translation tables for the current UI culture, filled once by LocalizationTableLoader.
	/// A lookup without an entry answers null.
	/// </summary>
	internal static class Localizer
	{
		private static Hashtable descriptions;
		private static Hashtable categories;
		private static Hashtable strings;
		private static Hashtable extraStrings;

		private static void Load()
		{
			if (descriptions != null)
				return;
			Hashtable newDescriptions = new Hashtable();
			Hashtable newCategories = new Hashtable();
			Hashtable newStrings = new Hashtable();
			Hashtable newExtraStrings = new Hashtable();
			LocalizationTableLoader.AddTranslations(newDescriptions, newCategories, newStrings, newExtraStrings, CultureInfo.CurrentUICulture.Name);
			categories = newCategories;
			strings = newStrings;
			extraStrings = newExtraStrings;
			descriptions = newDescriptions;
		}

		/// <summary>Translated category name.</summary>
		internal static string TranslateCategory(string category)
		{
			Load();
			return category == null ? null : categories[category] as string;
		}

		/// <summary>Translated description for a "Type.Member" key.</summary>
		internal static string TranslateDescription(string key)
		{
			Load();
			return key == null ? null : descriptions[key] as string;
		}

		/// <summary>Translated user interface string.</summary>
		internal static string TranslateString(string text)
		{
			Load();
			if (text == null)
				return null;
			return (strings[text] ?? extraStrings[text]) as string;
		}
	}

	/// <summary>User interface strings in the current UI culture; untranslated text stays as it is.</summary>
	internal static class C1Localizer
	{
		public static string GetString(string text)
		{
			return Localizer.TranslateString(text) ?? text;
		}
	}
}
