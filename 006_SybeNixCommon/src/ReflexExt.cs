using System;
using System.Linq;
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
		/// The property's value when it is a <typeparamref name="T"/>, else default(T). For a non-COM
		/// object a property that does not exist gives default(T) without a call.
		/// </summary>
		public static T GetObject<T>(this object obj, string propertyName, bool isComObject = true)
		{
			try
			{
				var type = obj.GetType();
				if (!isComObject && type.GetProperties().All(x => x.Name != propertyName))
					return default(T);

				var result = type.InvokeMember(propertyName, BindingFlags.GetProperty, null, obj, new object[0]);
				return result is T ? (T)result : default(T);
			}
			catch (Exception e)
			{
				LoggerCommon.Instance.Error(e, "GetObject " + propertyName);
				return default(T);
			}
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

		/// <summary>
		/// The nearest object of type <typeparamref name="T"/> up the Parent chain, or default(T).
		/// </summary>
		public static T ParentOf<T>(this object obj)
		{
			var parent = obj;
			while ((parent = parent.GetObject<object>("Parent")) != null)
			{
				if (parent is T)
					return (T)parent;
			}

			return default(T);
		}
	}
}
