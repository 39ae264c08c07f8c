/*
 * Category attribute whose display name comes from Localizer.TranslateCategory, falling back to
 * the untranslated name when that returns null.
 */
namespace C1.Util.Localization
{
	using System;

	[AttributeUsage(AttributeTargets.All)]
	internal class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category) : base(category)
		{
		}

		protected override string GetLocalizedString(string value)
		{
			string text = Localizer.TranslateCategory(value);
			if (text == null)
			{
				return value;
			}
			return text;
		}
	}
}
