/*
 * Holds the geometry and pen settings of a straight line on a report layout: two end points, a
 * kind (horizontal, vertical or free), and colour, width, style and dash pattern. The Browsable
 * attributes decide which settings a property grid shows, and the kind and dash pattern stay
 * hidden. Node's resize handles read the kind to choose which end point a drag may move and along
 * which axis.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace ZENLEREX.Win.Reporting.Basics.Cartography {
    public class LineElement : BaseElement {
        #region Fields
        private Point _StartNode;
        #endregion

        private Point _EndNode;

        /// <summary>
        /// Defaults to a free line. Node moves the end points only along Y for vertical lines and
        /// only along X for horizontal lines.
        /// </summary>
        private LineType _Type = LineType.Line;

        private Color _LineColor = Color.Black;

        private float _LineWidth = 1;

        private BorderLineStyle _LineStyle = BorderLineStyle.SingleLine;

        /// <summary>
        /// Four equal values give alternating dash and gap lengths. The getter hands out this same
        /// array, so changing its elements changes this line's pattern.
        /// </summary>
        private float[] _DashValues = new float[] { 4f, 4f, 4f, 4f };
        /// <summary>
        /// Nothing checks that the two points fit the kind; a horizontal line keeps whatever Y
        /// values its points are given.
        /// </summary>
        public LineElement(Point pStartNode, Point pEndNode) {
            StartNode = pStartNode;
            EndNode = pEndNode;
        }
        #region Properties
        [CategoryAttribute("布局"), DescriptionAttribute("开始接点"), BrowsableAttribute(true)]
        public Point StartNode {
            get { return _StartNode; }
            set {
                _StartNode = value;
            }
        }
        [BrowsableAttribute(true)]
        [CategoryAttribute("布局"), DescriptionAttribute("结束接点")]
        public Point EndNode {
            get { return _EndNode; }
            set {
                _EndNode = value;
            }
        }
        [BrowsableAttribute(false), DescriptionAttribute("类型"), CategoryAttribute("布局")]
        public LineType Type {
            get { return _Type; }
            set { _Type = value; }
        }
        [DescriptionAttribute("线颜色"), BrowsableAttribute(true), CategoryAttribute("外观"),]
        public Color LineColor {
            get { return _LineColor; }
            set { _LineColor = value; }
        }
        [BrowsableAttribute(true), DescriptionAttribute("线宽度"), CategoryAttribute("外观")]
        public float LineWidth {
            get { return _LineWidth; }
            set { _LineWidth = value; }
        }
        [CategoryAttribute("外观"), BrowsableAttribute(true), DescriptionAttribute("线风格")]
        public BorderLineStyle LineStyle {
            get { return _LineStyle; }
            set {
                // Assigning NoLine is ignored and the previous style stays, so a line always has a
                // drawable style.
                if (value != BorderLineStyle.NoLine) _LineStyle = value;
            }
        }
        [DescriptionAttribute("虚线间距"), CategoryAttribute("外观"), BrowsableAttribute(false)]
        public float[] DashValues {
            get { return _DashValues; }
            set { _DashValues = value; }
        }
        #endregion
        #region Structs/Enums

        /// <summary>
        /// The values start at 1, so a default (zero) LineType matches no member.
        /// </summary>
        public enum LineType {
            HorizontalLine = 1,
            VerticalLine = 2,
            Line = 3
        }
        #endregion

    }
}
