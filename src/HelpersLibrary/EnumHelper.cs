using System;
using System.Globalization;
using System.ComponentModel;
using System.Reflection;

namespace SocialNetworkApp.HelpersLibrary
{
    /// <summary>
    /// This class has methods that can be applied to enum types.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Get the description value of an enum value
        /// </summary>
        /// <param name="value">The enum value</param>
        /// <returns>The description</returns>
        public static string GetDescription(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            if (field == null)
                return value.ToString();

            DescriptionAttribute[] attributes =
                (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }

        /// <summary>
        /// An extension method to determine if an enum is set to a value.  
        /// Enum must have flags attribute.
        /// </summary>
        /// <typeparam name="TEnum">An enum type</typeparam>
        /// <param name="enumeratedType">The enum</param>
        /// <param name="value">The value</param>
        /// <returns>T if the type has the value, else F</returns>
        public static bool HasFlag<TEnum>(this TEnum enumeratedType, TEnum value)
            where TEnum : struct, IComparable, IFormattable, IConvertible
        {
            if (!(enumeratedType is Enum))
                throw new InvalidOperationException("Struct is not an Enum.");

            if (typeof(TEnum).GetCustomAttributes(typeof(FlagsAttribute), false).Length == 0)
                throw new InvalidOperationException("Enum must use [Flags].");

            long lEnumeratedType = enumeratedType.ToInt64(CultureInfo.InvariantCulture);
            long lEnumeratedValue = value.ToInt64(CultureInfo.InvariantCulture);

            if ((lEnumeratedType & lEnumeratedValue) == lEnumeratedValue)
                return true;

            return false;
        }
    }
}
