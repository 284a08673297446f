/*
 * A box element that displays text. Its Type either leaves the text free to edit or replaces it
 * with the name of the chosen type.
 */
namespace ZENLEREX.Win.Reporting.Basics.Cartography
{
    using System;
    using System.ComponentModel;
    using System.Drawing;

    public class LabelElement : BoxElement
    {
        private string _Text;
        private Enums.LabelElementType _Type;

        public LabelElement(System.Drawing.Point pLocation, System.Drawing.Size sSize) : base(pLocation, sSize)
        {
        }

        [BrowsableAttribute(true), CategoryAttribute("文本"), RefreshProperties(RefreshProperties.Repaint), DescriptionAttribute("文本")]
        public string Text
        {
            get
            {
                return this._Text;
            }
            set
            {
                // Text can be edited only when Type is 默认. For other types the value written is
                // dropped.
                if (this.Type == Enums.LabelElementType.默认)
                {
                    this._Text = value;
                }
            }
        }

        [BrowsableAttribute(true), DefaultValueAttribute(0), CategoryAttribute("设计"), DescriptionAttribute("类型")]
        public Enums.LabelElementType Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                if (this._Type != value)
                {
                    this._Type = value;
                    // Changing Type overwrites Text with the enum member's name, while setting the
                    // current Type again leaves Text alone. To give custom text, set Type to 默认
                    // first, which itself sets Text to "默认", and then write Text.
                    this._Text = this._Type.ToString();
                }
            }
        }
    }
}
