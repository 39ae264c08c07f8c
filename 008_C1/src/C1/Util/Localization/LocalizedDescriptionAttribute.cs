/*
 * Description attribute that translates its text lazily on the first read of Description via
 * Localizer.TranslateDescription, keeping the given text when no translation is returned.
 */
namespace C1.Util.Localization
{
	using System;

	[AttributeUsage(AttributeTargets.All)]
	internal class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		string key;
	
		public LocalizedDescriptionAttribute(string description) : base(description)
		{
			this.key = description;
			DescriptionValue = description;
		}

		public LocalizedDescriptionAttribute(string key, string description) : base(description)
		{
			this.key = key;
			DescriptionValue = description;
		}

		public override string Description
		{
			get
			{
				if (this.key != null)
				{
					string text = Localizer.TranslateDescription(this.key);
					if (text != null)
					{
						DescriptionValue = text;
					}
					// Clearing the key limits the lookup to one call; later reads return the
					// stored value.
					this.key = null;
				}
				return base.Description;
			}
		}
	}
}
