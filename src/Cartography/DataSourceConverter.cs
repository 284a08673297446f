/*
 * Gives a property grid a drop-down list of names from one static list. FieldElement's DataSource
 * and FieldName getters refill that list before the values are offered, and typed strings pass
 * through unchanged.
 */
namespace ZENLEREX.Win.Reporting.Basics.Cartography
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Globalization;

    public class DataSourceConverter : TypeConverter
    {
        /// <summary>
        /// Shared by every property that uses this converter. The list offered is whichever one the
        /// most recent filling getter left, and it may be null.
        /// </summary>
        public static ArrayList values;

        /// <summary>
        /// The Type argument is not used.
        /// </summary>
        public DataSourceConverter(Type aType)
        {
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new TypeConverter.StandardValuesCollection(values);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value.GetType() == typeof(string))
            {
                return value;
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
