/*
 * Classifies product types as floor lifters or hoists and gives each type a display label taken
 * from its Description attribute, falling back to the enum name.
 */
using System.ComponentModel;
using System.Reflection;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
	internal static class ProductTypeExtensions
	{
		public static bool IsFloorLifter(
			this ProductType product) => product == ProductType.GL5 || product == ProductType.GLS5;

        /// <summary>
        /// Unknown is neither a hoist nor a floor lifter; every other type that is not GL5 or GLS5
        /// counts as a hoist.
        /// </summary>
        public static bool IsHoist(
            this ProductType product) => !product.IsFloorLifter() && product != ProductType.Unknown;

        public static string GetLabel(
            this ProductType product)
        {
            // Looks up the enum member by its name to read the attribute; a value with no named
            // member gives an empty array and falls through.
            MemberInfo[] members = product.GetType().GetMember(product.ToString());
            if (members.Length != 0)
            {
                object[] attributes = members[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes.Length != 0)
                {
                    return ((DescriptionAttribute)attributes[0]).Description;
                }
            }
            // Without a Description attribute the label is the enum name itself.
            return product.ToString();
        }

    }
}
