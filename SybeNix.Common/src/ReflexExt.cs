using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace SybeNix.Common
{
	/// <summary>
	/// Late-bound access to properties of host objects (COM or not) whose type is not known here.
	/// </summary>
	public static class ReflexExt
	{
		/// <summary>
		/// The property's value when it is a <typeparamref name="T"/>, else default(T): InvokeExtend's
		/// InvokeGetProperty under the name the Helper part calls.
		/// </summary>
		public static T GetObject<T>(this object obj, string propertyName, bool isComObject = true)
		{
			return obj.InvokeGetProperty<T>(propertyName, isComObject);
		}

		/// <summary>
		/// Sets the property, converting the value to the property's type where reflection shows it
		/// (so an int can set an enum property, as COM's late binding does).
		/// </summary>
		public static void SetProperty(this object obj, string propertyName, object value, bool isComObject = true)
		{
			try
			{
				var type = obj.GetType();
				var property = Marshal.IsComObject(obj) ? null : type.GetProperty(propertyName);
				if (property == null && !isComObject && !Marshal.IsComObject(obj))
					return;

				if (property != null && value != null && !property.PropertyType.IsInstanceOfType(value))
					value = property.PropertyType.IsEnum
						? Enum.ToObject(property.PropertyType, value)
						: Convert.ChangeType(value, property.PropertyType);

				type.InvokeMember(propertyName, BindingFlags.SetProperty, null, obj, new[] { value });
			}
			catch (Exception e)
			{
				LoggerCommon.Instance.Error(e, "SetProperty " + propertyName);
			}
		}
	}
}
