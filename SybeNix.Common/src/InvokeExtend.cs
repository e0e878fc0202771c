/*
 * Reflection helpers that read a named property through Type.InvokeMember, and that climb a chain
 * of Parent properties until an object of a wanted type appears. InvokeGetProperty never throws:
 * it logs failures and yields default(T). ParentOf relies on that null result to stop climbing.
 */
using SybeNix.Common;
using System;
using System.Linq;

namespace SybeNix.Common
{
    /// <summary>
    /// 反射扩展函数
    /// </summary>
    public static class InvokeExtend
    {
        /// <summary>
        /// 获取指定属性的值
        /// </summary>
        /// <typeparam name="T">返回类型</typeparam>
        /// <param name="obj">object</param>
        /// <param name="propertyName">属性名称</param>
        /// <param name="isComObject">是否是com对象</param>
        /// <returns>T</returns>
        public static T InvokeGetProperty<T>(this object obj, string propertyName, bool isComObject = true)
        {
            try
            {
                var type = obj.GetType();

                // The name check against GetProperties runs only when isComObject is false. With
                // the default of true, an unknown name instead ends in an exception from
                // InvokeMember, which is logged and gives default(T).
                if (!isComObject && type.GetProperties().All(x => x.Name != propertyName))
                {
                    return default(T);
                }

                var result = type.InvokeMember(propertyName, System.Reflection.BindingFlags.GetProperty, null, obj, new object[0]);

                // A null result, or one of another type, gives default(T) instead of an invalid
                // cast.
                return result is T ? (T)result : default(T);
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, "InvokeGetProperty 异常");
                return default(T);
            }
        }

        /// <summary>
        /// 返回obj对象中，指定类型的父对象
        /// </summary>
        /// <typeparam name="T">指定父对象的类型</typeparam>
        /// <param name="obj">对象</param>
        /// <returns>指定类型的父对象</returns>
        public static T ParentOf<T>(this object obj)
        {
            var parent = obj;

            // Each step reads Parent from the previous object, and the starting object itself is
            // never tested. The loop stops when a Parent read returns null or fails, so an object
            // with no ancestor of type T gives default(T).
            while ((parent = parent.InvokeGetProperty<object>("Parent")) != null)
            {
                if (parent is T)
                {
                    return (T)parent;
                }
            }

            return default(T);
        }
    }
}
