using System;
using System.ComponentModel;

namespace de.allalia.Libraries.Utils
{
	/// <summary>
	/// Dient zum simuilieren von StringEnums ähnlich wie in Java
	/// </summary>
	public class EnumUtil
	{
		/// <summary>
		/// Attach this to enum members; GetStringValue reads the first one.
		/// </summary>
		public class StringValue : Attribute
		{
			public  string Value 
			{ 
				get; 
			}

			public StringValue(string value) : base() 
			{	
				this.Value = value;			
			}		
		}


		/// <summary>
		/// value must be a single named member. Combined flags or undefined numbers have no
		/// matching field, so GetField returns null. Returns null when the member has no
		/// StringValue.
		/// </summary>
		public static string GetStringValue(Enum value)
		{
			// Get the type
			Type type = value.GetType();

			// Get fieldinfo for this type
			System.Reflection.FieldInfo fieldInfo = type.GetField(value.ToString());

			// Get the stringvalue attributes
			StringValue[] attribs = fieldInfo.GetCustomAttributes( 
				typeof(StringValue), false) as StringValue[];

			// Return the first if there was a match.
			string ret = null;
			if (attribs.Length > 0) ret = attribs[0].Value;

			return ret;
		}


		/// <summary>
		///     The description or name of an enum field
		/// </summary>
		/// <param name="value">    The enum value of the enum whose description is required    </param>
		/// 
		public static string GetDescription(
			Enum value)
		{
			DescriptionAttribute[] desc =
				(DescriptionAttribute[]) 
					value.GetType().GetField(value.ToString()).GetCustomAttributes(
					typeof(DescriptionAttribute), false);

			// Without a Description attribute, the member name is returned.
			if (desc.Length == 0)
				return value.ToString();

			return desc[0].Description;
		}
	}
}
