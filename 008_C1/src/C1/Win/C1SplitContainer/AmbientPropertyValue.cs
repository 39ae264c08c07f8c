/*
 * Keeps a per-control property value that, until it is set explicitly, is inherited from the
 * nearest ancestor control whose public property of the same name yields a usable value, falling
 * back to a default. Lookup climbs the Parent chain on each read, so an unset value follows the
 * current ancestors. Setting, resetting or reparenting walks the whole child subtree by reflection
 * so that descendants can refresh.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace C1.Win.C1SplitContainer
{
	internal class AmbientPropertyValue<T>
	{
		private const BindingFlags MemberFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		private string propertyName;
		private T value;
		private T defaultValue;
		private Control control;
		private bool isSet;

		public AmbientPropertyValue(Control control, string propertyName, T defaultValue)
		{
			this.propertyName = propertyName;
			// value and defaultValue start equal; GetValue returns value only after SetValue,
			// because it checks isSet first.
			this.value = this.defaultValue = defaultValue;
			this.control = control;
			this.control.ParentChanged += new EventHandler(this.OnParentChanged);
		}

		public void SetValue(T value)
		{
			this.isSet = true;
			this.value = value;
			// Only descendants are notified, since they are the controls that read through to this
			// one.
			AmbientPropertyValue<T>.ResetChildren(this.control, propertyName);
		}

		public T GetValue()
		{
			if (!this.isSet)
			{
				// An unset value is resolved again on every call by climbing the ancestors.
				return AmbientPropertyValue<T>.FindAmbientValue(this.control, propertyName, this.defaultValue);
			}
			return value;
		}

		public bool HasValue()
		{
			return this.isSet;
		}

		public void ResetValue()
		{
			this.isSet = false;
			value = AmbientPropertyValue<T>.FindAmbientValue(this.control, propertyName, this.defaultValue);
			AmbientPropertyValue<T>.ResetChildren(this.control, propertyName);
		}

		private void OnParentChanged(object sender, EventArgs e)
		{
			AmbientPropertyValue<T>.NotifyAmbientChanged(this.control, propertyName);
		}

		internal static void ResetChildren(Control parent, string propertyName)
		{
			foreach (Control child in parent.Controls)
			{
				AmbientPropertyValue<T>.NotifyAmbientChanged(child, propertyName);
			}
		}

		/// <summary>
		/// Controls without a public property of that name are passed over. Otherwise
		/// OnAmbientChangedX is invoked only when a bool ShouldSerializeX method (public or not)
		/// returns false. Recursion into the children happens in every case, so the entire subtree
		/// is visited.
		/// </summary>
		private static void NotifyAmbientChanged(Control control, string propertyName)
		{
			Type type = control.GetType();
			PropertyInfo property = type.GetProperty(propertyName);
			if (property == null)
			{
				AmbientPropertyValue<T>.ResetChildren(control, propertyName);
				return;
			}
			MethodInfo method = type.GetMethod("ShouldSerialize" + propertyName, MemberFlags);
			if (method != null && method.ReturnType == typeof(bool))
			{
				if (!(bool)method.Invoke(control, null))
				{
					method = type.GetMethod("OnAmbientChanged" + propertyName, MemberFlags);
					if (method != null)
					{
						method.Invoke(control, null);
					}
				}
			}
			AmbientPropertyValue<T>.ResetChildren(control, propertyName);
		}

		/// <summary>
		/// The search starts at the parent, not the control itself. An ancestor whose value fails
		/// TryConvert is skipped and the climb continues.
		/// </summary>
		internal static T FindAmbientValue(Control control, string propertyName, T defaultValue)
		{
			control = control.Parent;
			while (control != null)
			{
				PropertyInfo property = control.GetType().GetProperty(propertyName);
				if (property != null)
				{
					object ambient = property.GetValue(control, null);
					T result;
					if (AmbientPropertyValue<T>.TryConvert(ambient, defaultValue, out result))
					{
						return result;
					}
				}
				control = control.Parent;
			}
			return defaultValue;
		}

		/// <summary>
		/// Enums of different types are matched by member name. A combined flags value whose text
		/// is "A, B" matches no name and fails. Other values use a plain cast, and a failed cast
		/// leaves the default in place and returns false.
		/// </summary>
		private static bool TryConvert(object source, T defaultValue, out T result)
		{
			result = defaultValue;
			if (source != null && source.GetType().IsEnum && typeof(T).IsEnum)
			{
				string text = source.ToString();
				string[] names = Enum.GetNames(typeof(T));
				foreach (string name in names)
				{
					if (text == name)
					{
						result = (T)Enum.Parse(typeof(T), text);
						return true;
					}
				}
				return false;
			}
			try
			{
				result = (T)source;
				return true;
			}
			catch
			{
				return false;
			}
		}
	}
}
