using System;

namespace DRAREREX.Misc.Reflection
{
    public static class ReflectionHelper
    {
        /// <summary>
        /// The type's attribute of type T; a type without one is an ArgumentException.
        /// </summary>
        public static T GetAttribute<T>(this Type type) where T : Attribute
        {
            var attribute = (T)Attribute.GetCustomAttribute(type, typeof(T));
            if (attribute == null)
            {
                throw new ArgumentException(type.FullName + " has no " + typeof(T).Name);
            }
            return attribute;
        }
    }
}
