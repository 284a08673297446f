/*
 * Holds the properties every cartography report element shares: a name, visibility, an overprint
 * flag, two selection flags and the section the element belongs to. Each property only stores and
 * returns its backing field. The attributes place the properties in a property grid's categories
 * and hide the two focus flags and Section from browsing. BoxElement derives from this class, and
 * its four border-side properties use the nested BorderLineStyle enum as their type.
 */
namespace ZENLEREX.Win.Reporting.Basics.Cartography
{
    using System.ComponentModel;

    public class BaseElement
    {
        private string _Name;
        private bool _OverprintPaint = false;
        private bool _IsFocus;
        private bool _IsMainFocus;
        /// <summary>
        /// Typed as object, so any section instance can be attached, and nothing here checks its
        /// type.
        /// </summary>
        private object _Section;
        private bool _Visible = true;

        public BaseElement()
        {
        }

        /// <summary>
        /// ParenthesizePropertyName shows the name in parentheses near the top of a property grid.
        /// MergableProperty(false) hides it when several elements are selected together.
        /// </summary>
        [DescriptionAttribute("名称"), CategoryAttribute("设计"), ParenthesizePropertyName(true), BrowsableAttribute(true), MergableProperty(false)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        [DescriptionAttribute("可见"), DefaultValueAttribute(true), BrowsableAttribute(true), CategoryAttribute("行为")]
        public bool Visible
        {
            get
            {
                return this._Visible;
            }
            set
            {
                this._Visible = value;
            }
        }

        [BrowsableAttribute(true), CategoryAttribute("行为"), DefaultValueAttribute(false), DescriptionAttribute("套打时描绘边框或文本信息")]
        public bool OverprintPaint
        {
            get
            {
                return this._OverprintPaint;
            }
            set
            {
                this._OverprintPaint = value;
            }
        }

        [BrowsableAttribute(false), DefaultValueAttribute(false), DescriptionAttribute("选中"), CategoryAttribute("设计")]
        public bool IsFocus
        {
            get
            {
                return this._IsFocus;
            }
            set
            {
                this._IsFocus = value;
            }
        }

        [DescriptionAttribute("主选中"), CategoryAttribute("设计"), BrowsableAttribute(false), DefaultValueAttribute(false)]
        public bool IsMainFocus
        {
            get
            {
                return this._IsMainFocus;
            }
            set
            {
                this._IsMainFocus = value;
            }
        }

        [DescriptionAttribute("节"), CategoryAttribute("设计"), BrowsableAttribute(false)]
        public object Section
        {
            get
            {
                return this._Section;
            }
            set
            {
                this._Section = value;
            }
        }

        /// <summary>
        /// Type of BoxElement's TopLineStyle, BottonLineStyle, LeftLineStyle and RightLineStyle,
        /// all four of which BoxElement starts at SingleLine.
        /// </summary>
        public enum BorderLineStyle
        {
            NoLine,
            SingleLine,
            DotLine
        }
    }
}
