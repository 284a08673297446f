/*
 * A box element that shows one field of a data table, chosen by a table name and a column name
 * from an attached DataSet. Reading DataSource or FieldName refills DataSourceConverter's shared
 * list with table names or column names, and that list is what the property grid offers in its
 * drop-downs. DataFormat follows DataType: some types get a fixed or computed format on each read,
 * and a write is checked by formatting a sample value first. The remaining flags and the Type
 * value are only stored here.
 */
namespace ZENLEREX.Win.Reporting.Basics.Cartography
{
    using ZENLEREX.Win.Common;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;

    public class FieldElement : BoxElement
    {
        private string _DataSource;
        /// <summary>
        /// Stored only. DefaultValue(0) refers to the enum's zero value.
        /// </summary>
        private Enums.FieldElementType _Type;
        /// <summary>
        /// Hidden from the property grid. It supplies the table and column names listed by the
        /// DataSource and FieldName drop-downs.
        /// </summary>
        private DataSet _dsDataSource = null;
        private string _FieldName = string.Empty;
        private Enums.FieldElementDataType _DataType = Enums.FieldElementDataType.字符型;
        private string _DataFormat = string.Empty;
        private bool _MoneyMajuscule = false;
        private bool _InEndPagePaintData = false;
        private bool _ZeroClear = true;

        public FieldElement(System.Drawing.Point pLocation, System.Drawing.Size sSize) : base(pLocation, sSize)
        {
        }

        [DefaultValueAttribute(0), DescriptionAttribute("类型，页小计、累计、总计类型在详细资料页脚区域时才启用。"), BrowsableAttribute(true), CategoryAttribute("设计")]
        public Enums.FieldElementType Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
            }
        }

        [BrowsableAttribute(false), CategoryAttribute("数据"), DescriptionAttribute("数据来源")]
        public DataSet dsDataSource
        {
            get
            {
                return this._dsDataSource;
            }
            set
            {
                this._dsDataSource = value;
            }
        }

        [CategoryAttribute("数据"), TypeConverter(typeof(DataSourceConverter)), BrowsableAttribute(true), DescriptionAttribute("数据来源")]
        public string DataSource
        {
            // Reading this property has a side effect on the shared list. With a DataSet attached,
            // the list becomes the names of all its tables in collection order, and without one it
            // becomes null. The stored name is returned unchanged and is not checked against the
            // tables.
            get
            {
                if (this.dsDataSource != null)
                {
                    DataSourceConverter.values = new ArrayList();
                    foreach (DataTable table in this.dsDataSource.Tables)
                    {
                        DataSourceConverter.values.Add(table.TableName);
                    }
                }
                else
                {
                    DataSourceConverter.values = null;
                }
                return this._DataSource;
            }
            set
            {
                this._DataSource = value;
            }
        }

        [TypeConverter(typeof(DataSourceConverter)), BrowsableAttribute(true), DescriptionAttribute("字段名称"), CategoryAttribute("数据")]
        public string FieldName
        {
            get
            {
                if (this.dsDataSource != null)
                {
                    // The table is looked up by the current DataSource name. When the DataSet
                    // holds no table of that name, the lookup yields null and the list is cleared
                    // rather than left showing another table's columns.
                    DataTable table = this.dsDataSource.Tables[this.DataSource];
                    if (table != null)
                    {
                        DataSourceConverter.values = new ArrayList();
                        foreach (DataColumn column in table.Columns)
                        {
                            DataSourceConverter.values.Add(column.ColumnName);
                        }
                    }
                    else
                    {
                        DataSourceConverter.values = null;
                    }
                }
                else
                {
                    DataSourceConverter.values = null;
                }
                return this._FieldName;
            }
            set
            {
                this._FieldName = value;
            }
        }

        [DescriptionAttribute("数据类型"), BrowsableAttribute(true), CategoryAttribute("数据")]
        public Enums.FieldElementDataType DataType
        {
            get
            {
                return this._DataType;
            }
            set
            {
                if (this._DataType != value)
                {
                    this._DataType = value;
                }
            }
        }

        [DescriptionAttribute("数据格式"), BrowsableAttribute(true), CategoryAttribute("数据")]
        public string DataFormat
        {
            get
            {
                // The quantity, unit price and money cases rebuild the format from the digit
                // counts in StaticVariable on every read, overwriting any stored value; for
                // example, 2 money digits give "###,##0.00". The date-time case fills in
                // "yyyy-MM-dd" only while the stored format is empty. Types without a case return
                // whatever is stored.
                switch (this.DataType)
                {
                    case Enums.FieldElementDataType.日期时间型:
                        if (this._DataFormat == string.Empty)
                        {
                            this._DataFormat = "yyyy-MM-dd";
                        }
                        break;

                    case Enums.FieldElementDataType.数量型:
                        this._DataFormat = "###,##0." + new string('0', StaticVariable.NumberDecimalDigits);
                        break;

                    case Enums.FieldElementDataType.单价型:
                        this._DataFormat = "###,##0." + new string('0', StaticVariable.UnitPriceDecimalDigits);
                        break;

                    case Enums.FieldElementDataType.金额型:
                        this._DataFormat = "###,##0." + new string('0', StaticVariable.MoneyDecimalDigits);
                        break;

                    case Enums.FieldElementDataType.布尔型:
                    case Enums.FieldElementDataType.字符型:
                        // Boolean and character fields report an empty format even when a format
                        // was stored while another DataType was set.
                        return string.Empty;
                }
                return this._DataFormat;
            }
            set
            {
                // Only the 小数型 and 日期时间型 types accept a new format. For every other type the value
                // is ignored without notice.
                switch (this.DataType)
                {
                    case Enums.FieldElementDataType.小数型:
                        try
                        {
                            // The candidate string is used to format a sample decimal. If that
                            // throws, the setter returns and the previous format stays.
                            new decimal(4422, 0, 0, false, 2).ToString(value);
                            break;
                        }
                        catch
                        {
                            return;
                        }

                    case Enums.FieldElementDataType.日期时间型:
                        try
                        {
                            // The same check for dates, using the current time as the sample.
                            DateTime.Now.ToString(value);
                            break;
                        }
                        catch
                        {
                            return;
                        }

                    default:
                        return;
                }
                this._DataFormat = value;
            }
        }

        [DescriptionAttribute("金额大写,只有数据类型是金额时才启用"), DefaultValueAttribute(false), CategoryAttribute("行为"), BrowsableAttribute(true)]
        public bool MoneyMajuscule
        {
            get
            {
                return this._MoneyMajuscule;
            }
            set
            {
                this._MoneyMajuscule = value;
            }
        }

        [BrowsableAttribute(true), CategoryAttribute("行为"), DescriptionAttribute("在末页时才描绘数据,该元素在详细资料页脚区域时才启用"), DefaultValueAttribute(false)]
        public bool InEndPagePaintData
        {
            get
            {
                return this._InEndPagePaintData;
            }
            set
            {
                this._InEndPagePaintData = value;
            }
        }

        [CategoryAttribute("行为"), DescriptionAttribute("数值类型时，为零清除"), BrowsableAttribute(true), DefaultValueAttribute(true)]
        public bool ZeroClear
        {
            get
            {
                return this._ZeroClear;
            }
            set
            {
                this._ZeroClear = value;
            }
        }
    }
}
