/*
 * Describes one column of a GirdElement: its width, up to three header text rows, text alignment,
 * the bound field name with its data type and format, and display flags. Renaming goes through
 * NameChangeBeforeEvent. GridColumnCollection subscribes to that event when the column is
 * inserted, so it can veto a name another column already uses. DataType and DataFormat behave as
 * in FieldElement, except that a rejected format shows an error box and unchecked types store
 * whatever is written. ToString returns the name, so lists and editors show columns by name.
 */
namespace ZENLEREX.Win.Reporting.Basics.Cartography
{
    using ZENLEREX.Win.Common;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class GirdColumnElement
    {
        private string _Name;
        private int _Width;
        private StringAlignment _Alignment = StringAlignment.Center;
        private StringAlignment _AlignmentLine = StringAlignment.Center;
        private string _TextRow1 = string.Empty;
        private string _TextRow2 = string.Empty;
        private string _TextRow3 = string.Empty;
        private Enums.FieldElementType _Type;
        private string _FieldName = string.Empty;
        private string _DataFormat = string.Empty;
        private bool _MoneyMajuscule = false;
        private Enums.FieldElementDataType _DataType = Enums.FieldElementDataType.字符型;
        private bool _InEndPagePaintData = false;
        private bool _ZeroClear = true;
        private bool _AllowMerging = false;
        /// <summary>
        /// Hidden from the property grid and starts at 0.
        /// </summary>
        private int _Height = 0;
        /// <summary>
        /// Raised before a rename, and only when the column already has a non-empty name. A handler
        /// clears AttributeChange.Change to keep the old name.
        /// </summary>
        public event NameChangeEventHandler NameChangeBeforeEvent;

        /// <summary>
        /// A new column starts unnamed and 50 wide. The empty name lets GridColumnCollection assign
        /// a default on insert.
        /// </summary>
        public GirdColumnElement()
        {
            this._Name = string.Empty;
            this._Width = 50;
        }

        [CategoryAttribute("设计"), ParenthesizePropertyName(true), BrowsableAttribute(true), DescriptionAttribute("名称"), MergableProperty(false)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                // Blank or whitespace-only names, and a value equal to the current name, are
                // ignored and leave the column unchanged.
                if ((value.Trim() != string.Empty) && (_Name != value))
                {
                    AttributeChangeEventArgs AttributeChange = new AttributeChangeEventArgs();
                    // The first naming of an empty column skips the event, so the default name set
                    // during insertion is never vetoed. A later rename asks the handler. With no
                    // handler attached, Change stays true and the rename goes through.
                    if ((this.NameChangeBeforeEvent != null) && (_Name != string.Empty))
                    {
                        this.NameChangeBeforeEvent(value, AttributeChange);
                    }
                    // Example: in a collection holding Column0 and Column1, renaming Column1 to
                    // "Column0" makes the handler set Change to false, so the name stays Column1.
                    if (AttributeChange.Change)
                    {
                        _Name = value;
                    }
                }
            }
        }

        /// <summary>
        /// Width feeds GirdElement.Size, which sums the widths of all columns. There is no range
        /// check, so zero or negative widths reduce the total.
        /// </summary>
        [CategoryAttribute("外观"), BrowsableAttribute(true), DescriptionAttribute("宽度")]
        public int Width
        {
            get
            {
                return this._Width;
            }
            set
            {
                this._Width = value;
            }
        }

        [DescriptionAttribute("指示应该如何对齐文本"), CategoryAttribute("文本"), BrowsableAttribute(true)]
        public virtual StringAlignment Alignment
        {
            get
            {
                return this._Alignment;
            }
            set
            {
                this._Alignment = value;
            }
        }

        [DescriptionAttribute("指示应该如何对齐行"), CategoryAttribute("文本"), BrowsableAttribute(true)]
        public virtual StringAlignment AlignmentLine
        {
            get
            {
                return this._AlignmentLine;
            }
            set
            {
                this._AlignmentLine = value;
            }
        }

        [DescriptionAttribute("Row1文本"), CategoryAttribute("文本"), BrowsableAttribute(true)]
        public virtual string TextRow1
        {
            get
            {
                return this._TextRow1;
            }
            set
            {
                this._TextRow1 = value;
            }
        }

        [DescriptionAttribute("Row2文本"), BrowsableAttribute(true), CategoryAttribute("文本")]
        public virtual string TextRow2
        {
            get
            {
                return this._TextRow2;
            }
            set
            {
                this._TextRow2 = value;
            }
        }

        [BrowsableAttribute(true), CategoryAttribute("文本"), DescriptionAttribute("Row3文本")]
        public virtual string TextRow3
        {
            get
            {
                return this._TextRow3;
            }
            set
            {
                this._TextRow3 = value;
            }
        }

        [CategoryAttribute("设计"), DefaultValueAttribute(0), DescriptionAttribute("类型，页小计、累计、总计类型在详细资料页脚区域时才启用。"), BrowsableAttribute(true)]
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

        /// <summary>
        /// Uses the same converter as FieldElement, but this getter does not refill the shared
        /// list. Its drop-down therefore shows whatever list the last FieldElement read left.
        /// </summary>
        [TypeConverter(typeof(DataSourceConverter)), BrowsableAttribute(true), DescriptionAttribute("字段名称"), CategoryAttribute("数据")]
        public string FieldName
        {
            get
            {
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

        [BrowsableAttribute(true), CategoryAttribute("数据"), DescriptionAttribute("数据格式")]
        public string DataFormat
        {
            get
            {
                // The same derivation as FieldElement.DataFormat. Quantity, unit price and money
                // formats are rebuilt from the StaticVariable digit counts on each read, dates
                // default to "yyyy-MM-dd" while empty, and boolean and character columns report an
                // empty format.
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
                        return string.Empty;
                }
                return this._DataFormat;
            }
            // Unlike FieldElement, types other than 小数型 and 日期时间型 store the value without checking
            // it. An invalid format for those two types shows an error box and keeps the old
            // format.
            set
            {
                switch (this.DataType)
                {
                    case Enums.FieldElementDataType.小数型:
                        try
                        {
                            // The check is formatting a sample decimal, and only a throw rejects
                            // the format.
                            new decimal(4422, 0, 0, false, 2).ToString(value);
                        }
                        catch
                        {
                            // The error box appears during the property write itself, so setting
                            // an invalid format from code also shows a dialog.
                            MessageBox.Show("格式错误！", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                        break;

                    case Enums.FieldElementDataType.日期时间型:
                        try
                        {
                            DateTime.Now.ToString(value);
                        }
                        catch
                        {
                            MessageBox.Show("格式错误！", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                        break;
                }
                // Reached for every type except a rejected 小数型 or 日期时间型 format. For quantity, unit
                // price and money, the stored value is replaced on the next read anyway.
                this._DataFormat = value;
            }
        }

        [DefaultValueAttribute(false), DescriptionAttribute("金额大写,只有数据类型是金额时才启用"), BrowsableAttribute(true), CategoryAttribute("行为")]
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

        [CategoryAttribute("行为"), BrowsableAttribute(true), DescriptionAttribute("在末页时才描绘数据,该元素在详细资料页脚区域时才启用"), DefaultValueAttribute(false)]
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

        [DescriptionAttribute("数值类型时，为零清除"), DefaultValueAttribute(true), CategoryAttribute("行为"), BrowsableAttribute(true)]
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

        [DefaultValueAttribute(false), BrowsableAttribute(true), DescriptionAttribute("启用列合并"), CategoryAttribute("行为")]
        public bool AllowMerging
        {
            get
            {
                return this._AllowMerging;
            }
            set
            {
                this._AllowMerging = value;
            }
        }

        [DefaultValueAttribute(0), BrowsableAttribute(false), DescriptionAttribute("列高"), CategoryAttribute("行为")]
        public int Height
        {
            get
            {
                return this._Height;
            }
            set
            {
                this._Height = value;
            }
        }

        /// <summary>
        /// Returns Name, which is empty until the column is named.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Signature of NameChangeBeforeEvent: the proposed name and an args object whose Change
        /// the handler may clear.
        /// </summary>
        public delegate void NameChangeEventHandler(string sName, AttributeChangeEventArgs AttributeChange);

        /// <summary>
        /// Carries a handler's verdict on a rename. Change starts true, so a rename proceeds unless
        /// a handler sets it to false.
        /// </summary>
        public class AttributeChangeEventArgs
        {
            private bool _Change = true;

            public AttributeChangeEventArgs()
            {
            }

            public bool Change
            {
                get
                {
                    return this._Change;
                }
                set
                {
                    this._Change = value;
                }
            }
        }
    }
}
