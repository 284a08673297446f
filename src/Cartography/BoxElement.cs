/*
 * Extends BaseElement into a rectangular element placed by a point and a size. It carries fill and
 * border colors, a line style for each border side, an optional background image, and the font,
 * color, alignment, wrapping and inner spacing for its text. Every property stores to and reads
 * from its field without checks. Size, the four line styles, Image, Alignment and AlignmentLine
 * are virtual so that subclasses can replace them. GirdElement overrides them to derive its size
 * from its columns and to pin the other values.
 */
namespace ZENLEREX.Win.Reporting.Basics.Cartography
{
    using System.ComponentModel;
    using System.Drawing;

    public class BoxElement : BaseElement
    {
        /// <summary>
        /// Inner text spacing starts at 1 on top and 0 on the other three sides.
        /// </summary>
        private int _SpacingTop = 1;
        private int _SpacingBotton = 0;
        private int _SpacingLeft = 0;
        private int _SpacingRight = 0;
        /// <summary>
        /// NoWrap starts true, so wrapping is off for a new element.
        /// </summary>
        private bool _NoWrap = true;
        private System.Drawing.Point _Location;
        private System.Drawing.Size _Size;
        private Image _Image;
        /// <summary>
        /// Border defaults are a float width of 1, a black color and a single line on every side.
        /// The fill starts transparent, which matches the DefaultValue on BackColor, so the grid
        /// shows it as unchanged.
        /// </summary>
        private float _BorderWidth = 1f;
        private Color _BackColor = Color.Transparent;
        private Color _BorderColor = Color.Black;
        private Color _TextColor = Color.Black;
        private BorderLineStyle _TopLineStyle = BorderLineStyle.SingleLine;
        private BorderLineStyle _BottonLineStyle = BorderLineStyle.SingleLine;
        private BorderLineStyle _LeftLineStyle = BorderLineStyle.SingleLine;
        private BorderLineStyle _RightLineStyle = BorderLineStyle.SingleLine;
        /// <summary>
        /// Both text alignments start centered.
        /// </summary>
        private StringAlignment _Alignment = StringAlignment.Center;
        private StringAlignment _AlignmentLine = StringAlignment.Center;
        /// <summary>
        /// Every instance builds its own 9-point Font when constructed, so elements share one font
        /// object only if Font is later assigned the same instance.
        /// </summary>
        private Font _Font = new Font("宋体", 9f);

        /// <summary>
        /// Sets both placement values, while every appearance setting keeps the field defaults
        /// above.
        /// </summary>
        public BoxElement(System.Drawing.Point pLocation, System.Drawing.Size sSize)
        {
            this._Location = pLocation;
            this._Size = sSize;
        }

        /// <summary>
        /// Leaves Size at its default of 0 by 0. GirdElement uses this overload because it computes
        /// its size from its columns instead of storing one.
        /// </summary>
        public BoxElement(System.Drawing.Point pLocation)
        {
            this._Location = pLocation;
        }

        [Description("位置"), BrowsableAttribute(true), CategoryAttribute("布局")]
        public System.Drawing.Point Location
        {
            get
            {
                return this._Location;
            }
            set
            {
                this._Location = value;
            }
        }

        /// <summary>
        /// Virtual so that a subclass can compute the size. GirdElement's override ignores writes,
        /// so setting Size through a BoxElement reference that holds a grid has no effect.
        /// </summary>
        [BrowsableAttribute(true), CategoryAttribute("布局"), DescriptionAttribute("大小")]
        public virtual System.Drawing.Size Size
        {
            get
            {
                return this._Size;
            }
            set
            {
                this._Size = value;
            }
        }

        [DefaultValueAttribute(typeof(Color), "Transparent"), CategoryAttribute("外观"), DescriptionAttribute("背景颜色"), BrowsableAttribute(true)]
        public Color BackColor
        {
            get
            {
                return this._BackColor;
            }
            set
            {
                this._BackColor = value;
            }
        }

        [BrowsableAttribute(true), DescriptionAttribute("边框颜色"), CategoryAttribute("外观")]
        public Color BorderColor
        {
            get
            {
                return this._BorderColor;
            }
            set
            {
                this._BorderColor = value;
            }
        }

        /// <summary>
        /// Stored as a float with no range check, so a zero or negative width is kept as given.
        /// </summary>
        [BrowsableAttribute(true), DescriptionAttribute("边框宽度"), CategoryAttribute("外观")]
        public float BorderWidth
        {
            get
            {
                return this._BorderWidth;
            }
            set
            {
                this._BorderWidth = value;
            }
        }

        /// <summary>
        /// The four line-style properties are virtual. GirdElement overrides their getters to
        /// report SingleLine whatever is written.
        /// </summary>
        [DescriptionAttribute("上线风格"), BrowsableAttribute(true), CategoryAttribute("外观")]
        public virtual BaseElement.BorderLineStyle TopLineStyle
        {
            get
            {
                return this._TopLineStyle;
            }
            set
            {
                this._TopLineStyle = value;
            }
        }

        [DescriptionAttribute("下线风格"), BrowsableAttribute(true), CategoryAttribute("外观")]
        public virtual BaseElement.BorderLineStyle BottonLineStyle
        {
            get
            {
                return this._BottonLineStyle;
            }
            set
            {
                this._BottonLineStyle = value;
            }
        }

        [BrowsableAttribute(true), CategoryAttribute("外观"), DescriptionAttribute("左线风格")]
        public virtual BaseElement.BorderLineStyle LeftLineStyle
        {
            get
            {
                return this._LeftLineStyle;
            }
            set
            {
                this._LeftLineStyle = value;
            }
        }

        [DescriptionAttribute("右线风格"), CategoryAttribute("外观"), BrowsableAttribute(true)]
        public virtual BaseElement.BorderLineStyle RightLineStyle
        {
            get
            {
                return this._RightLineStyle;
            }
            set
            {
                this._RightLineStyle = value;
            }
        }

        /// <summary>
        /// Starts null. GirdElement's override always reads back null.
        /// </summary>
        [DefaultValueAttribute(null), DescriptionAttribute("背景图片"), BrowsableAttribute(true), CategoryAttribute("外观")]
        public virtual Image Image
        {
            get
            {
                return this._Image;
            }
            set
            {
                this._Image = value;
            }
        }

        /// <summary>
        /// Text color is kept separately from BorderColor, and both start black.
        /// </summary>
        [DescriptionAttribute("文本颜色"), CategoryAttribute("文本"), BrowsableAttribute(true)]
        public Color TextColor
        {
            get
            {
                return this._TextColor;
            }
            set
            {
                this._TextColor = value;
            }
        }

        /// <summary>
        /// Alignment and AlignmentLine are separate StringAlignment values that both default to
        /// Center. GirdElement pins both to Center.
        /// </summary>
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

        [BrowsableAttribute(true), DescriptionAttribute("指示应该如何对齐行"), CategoryAttribute("文本")]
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

        [DescriptionAttribute("文本字体"), CategoryAttribute("文本"), BrowsableAttribute(true)]
        public Font Font
        {
            get
            {
                return this._Font;
            }
            set
            {
                this._Font = value;
            }
        }

        [BrowsableAttribute(true), CategoryAttribute("文本"), DescriptionAttribute("禁用文本换行")]
        public bool NoWrap
        {
            get
            {
                return this._NoWrap;
            }
            set
            {
                this._NoWrap = value;
            }
        }

        /// <summary>
        /// The four spacing values are plain ints with no range check, so negative values are
        /// stored as given.
        /// </summary>
        [BrowsableAttribute(true), DescriptionAttribute("文本上间距"), CategoryAttribute("文本")]
        public int SpacingTop
        {
            get
            {
                return this._SpacingTop;
            }
            set
            {
                this._SpacingTop = value;
            }
        }

        [BrowsableAttribute(true), CategoryAttribute("文本"), DescriptionAttribute("文本下间距")]
        public int SpacingBotton
        {
            get
            {
                return this._SpacingBotton;
            }
            set
            {
                this._SpacingBotton = value;
            }
        }

        [DescriptionAttribute("文本左间距"), BrowsableAttribute(true), CategoryAttribute("文本")]
        public int SpacingLeft
        {
            get
            {
                return this._SpacingLeft;
            }
            set
            {
                this._SpacingLeft = value;
            }
        }

        [BrowsableAttribute(true), DescriptionAttribute("文本右间距"), CategoryAttribute("文本")]
        public int SpacingRight
        {
            get
            {
                return this._SpacingRight;
            }
            set
            {
                this._SpacingRight = value;
            }
        }
    }
}
