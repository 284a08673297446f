/*
 * A box element drawn as a grid whose size is derived from its column collection and row settings
 * rather than stored. It pins the background image to null, every border side to a single line and
 * both alignments to Center, and it hides those properties from the property grid. Rows is limited
 * to 1 through 3, while DataSource and AutoGrid are stored values.
 */
namespace ZENLEREX.Win.Reporting.Basics.Cartography
{
    using System.ComponentModel;
    using System.Drawing;

    public class GirdElement : BoxElement
    {
        private string _DataSource = string.Empty;
        private int _Rows = 1;
        private int _RowsHeight = 20;
        private bool _AutoGrid = true;
        /// <summary>
        /// Created once per element. Columns has no setter, so callers add and remove through this
        /// collection, which names new columns and guards renames.
        /// </summary>
        private GridColumnCollection _Columns = new GridColumnCollection();

        /// <summary>
        /// Uses the BoxElement constructor without a size, because Size is computed.
        /// </summary>
        public GirdElement(System.Drawing.Point pLocation) : base(pLocation)
        {
        }

        [BrowsableAttribute(false), DescriptionAttribute("大小"), CategoryAttribute("布局"), DefaultValueAttribute((string) null)]
        public override System.Drawing.Size Size
        {
            get
            {
                // Width is the sum of all column widths, and height is RowsHeight times Rows. For
                // example, columns 50 and 80 wide with Rows 2 and RowsHeight 20 give 130 by 40,
                // and an empty collection gives a width of 0.
                int iWidth = 0;
                foreach (GirdColumnElement element in this.Columns)
                {
                    iWidth += element.Width;
                }
                return new System.Drawing.Size(iWidth, this.RowsHeight * this.Rows);
            }
            // Writes are ignored, so the size changes only through the columns, Rows or
            // RowsHeight.
            set
            {
            }
        }

        [DefaultValueAttribute((string) null), CategoryAttribute("外观"), BrowsableAttribute(false), DescriptionAttribute("背景图片")]
        public override Image Image
        {
            // Only the getter is overridden. A write still goes to BoxElement's setter, but reads
            // through this property always return null.
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The four border sides read back as SingleLine whatever is written.
        /// </summary>
        [BrowsableAttribute(false), CategoryAttribute("外观"), DescriptionAttribute("上线风格")]
        public override BaseElement.BorderLineStyle TopLineStyle
        {
            get
            {
                return BaseElement.BorderLineStyle.SingleLine;
            }
        }

        [BrowsableAttribute(false), CategoryAttribute("外观"), DescriptionAttribute("下线风格")]
        public override BaseElement.BorderLineStyle BottonLineStyle
        {
            get
            {
                return BaseElement.BorderLineStyle.SingleLine;
            }
        }

        [DescriptionAttribute("左线风格"), CategoryAttribute("外观"), BrowsableAttribute(false)]
        public override BaseElement.BorderLineStyle LeftLineStyle
        {
            get
            {
                return BaseElement.BorderLineStyle.SingleLine;
            }
        }

        [CategoryAttribute("外观"), BrowsableAttribute(false), DescriptionAttribute("右线风格")]
        public override BaseElement.BorderLineStyle RightLineStyle
        {
            get
            {
                return BaseElement.BorderLineStyle.SingleLine;
            }
        }

        /// <summary>
        /// Both alignments read back as Center whatever is written.
        /// </summary>
        [CategoryAttribute("文本"), BrowsableAttribute(false), DescriptionAttribute("指示应该如何对齐文本")]
        public override StringAlignment Alignment
        {
            get
            {
                return StringAlignment.Center;
            }
        }

        [DescriptionAttribute("指示应该如何对齐行"), BrowsableAttribute(false), CategoryAttribute("文本")]
        public override StringAlignment AlignmentLine
        {
            get
            {
                return StringAlignment.Center;
            }
        }

        [CategoryAttribute("外观"), DescriptionAttribute("列集合"), BrowsableAttribute(true)]
        public GridColumnCollection Columns
        {
            get
            {
                return this._Columns;
            }
        }

        [BrowsableAttribute(true), CategoryAttribute("布局"), DescriptionAttribute("行数")]
        public int Rows
        {
            get
            {
                return this._Rows;
            }
            set
            {
                // Accepts 1 to 3 only. Any other value is dropped without notice and the previous
                // count stays, so Size's height is always RowsHeight times 1, 2 or 3.
                if ((value > 0) && (value < 4))
                {
                    this._Rows = value;
                }
            }
        }

        [DescriptionAttribute("行高"), BrowsableAttribute(true), CategoryAttribute("外观")]
        public int RowsHeight
        {
            get
            {
                return this._RowsHeight;
            }
            set
            {
                // No range check; the value goes straight into Size's height.
                this._RowsHeight = value;
            }
        }

        [DescriptionAttribute("字段名称"), BrowsableAttribute(true), CategoryAttribute("数据")]
        public string DataSource
        {
            get
            {
                return this._DataSource;
            }
            set
            {
                this._DataSource = value;
            }
        }

        [BrowsableAttribute(true), CategoryAttribute("行为"), DescriptionAttribute("详细资料区域模板根据当前网格得到时不打印")]
        public bool AutoGrid
        {
            get
            {
                return this._AutoGrid;
            }
            set
            {
                this._AutoGrid = value;
            }
        }
    }
}
