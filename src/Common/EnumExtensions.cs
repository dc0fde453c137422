using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace RevitTools.Core.Common
{
    /// <summary>
    /// The parts of the program that RevitTools.Control looks after.
    /// </summary>
    public enum Name
    {
        Licence
    }

    public static class EnumExtensions
    {
        /// <summary>
        /// The text of the value's [Description], or its name when it has none. Of several names for
        /// one value, the one that carries a description gives it.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var attribute = value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(field => Equals(field.GetValue(null), value))
                .SelectMany(field => field.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>())
                .FirstOrDefault();
            return attribute?.Description ?? value.ToString();
        }
    }
}
