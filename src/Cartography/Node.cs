/*
 * A resize handle: a small square centred on a point of a report element that turns mouse drags
 * into grid-snapped changes to that element. The constructor sizes and centres the square and
 * copies the element's main-focus flag. Type then says which edge the handle controls (it is Top
 * until set). Move dispatches on Type to an edge method that handles LineElement and BoxElement.
 * Each edge method rounds the drag offset toward zero to whole grid cells, then rewrites the
 * line's end points or the box's location and size. Corner handles are accepted but change
 * nothing.
 */
using System;
using System.Drawing;

namespace ZENLEREX.Win.Reporting.Basics.Cartography {
    public class Node {
        #region Fields
        private Point _Location;
        private Size _Size;
        private object _CorrelativeElement;

        private bool _IsMainFocus;
        private SizeType _Type;
        #endregion
        /// <summary>
        /// A handle centred on pLocation for oElement; it is the main handle when the element has
        /// the main focus.
        /// </summary>
        public Node(Point pLocation, object oElement) {
            // Size has to be set before Location, because the Location setter subtracts half the
            // current size. With 6x6, a centre of (100, 50) is stored as (97, 47).
            Size = new Size(6, 6);
            Location = pLocation;
            CorrelativeElement = oElement;
            // Throws InvalidCastException if oElement is not a BaseElement. The flag is copied
            // once, so later focus changes on the element do not reach this handle.
            IsMainFocus = ((BaseElement)oElement).IsMainFocus;
        }
        #region Properties
        /// <summary>
        /// The setter takes a centre point, but the getter returns the top-left corner of the
        /// square.
        /// </summary>
        public Point Location {
            get { return _Location; }
            set {
                _Location = value;
                _Location.X = _Location.X - (_Size.Width / 2);
                _Location.Y = _Location.Y - (_Size.Height / 2);
            }
        }

        /// <summary>
        /// Changing Size after Location does not re-centre the stored corner.
        /// </summary>
        public Size Size {
            get { return _Size; }
            set { _Size = value; }
        }

        public object CorrelativeElement {
            get { return _CorrelativeElement; }
            set { _CorrelativeElement = value; }
        }

        public bool IsMainFocus {
            get { return _IsMainFocus; }
            set { _IsMainFocus = value; }
        }
        public SizeType Type {
            get { return _Type; }
            set { _Type = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// iMoveX and iMoveY are drag offsets in pixels and sGridSize is one grid cell. A grid
        /// dimension of zero makes the snapping division throw DivideByZeroException.
        /// </summary>
        public void Move(int iMoveX,int iMoveY,Size sGridSize) {
            switch (Type) {
                case SizeType.Top:
                    MoveTop(iMoveX, iMoveY, sGridSize);
                    break;
                case SizeType.Botton:
                    MoveBotton(iMoveX, iMoveY, sGridSize);
                    break;
                case SizeType.Left:
                    MoveLeft(iMoveX, iMoveY, sGridSize);
                    break;
                case SizeType.Right:
                    MoveRight(iMoveX, iMoveY, sGridSize);
                    break;
                // The four corner types fall through without touching the element.
                case SizeType.LeftBotton:
                    break;
                case SizeType.RightTop:
                    break;
                case SizeType.LeftTop:
                    break;
                case SizeType.RightBotton:
                    break;
            }
        }

        /// <summary>
        /// Moves the top edge: only vertical lines and boxes respond. The bottom end of the shape
        /// stays where it was.
        /// </summary>
        private void MoveTop(int iMoveX,int iMoveY,Size sGridSize) {
            // Exact type match, so a class derived from LineElement is not handled by this branch.
            if (CorrelativeElement.GetType() == typeof(LineElement)) {
                LineElement _LineElement = CorrelativeElement as LineElement;
                switch (_LineElement.Type) {
                    case LineElement.LineType.VerticalLine:
                        // Compares the unsnapped drag with the line's length, so the start point
                        // cannot be dragged past the end point.
                        if (_LineElement.EndNode.Y - _LineElement.StartNode.Y > iMoveY) {
                            // Integer division truncates toward zero: with a grid height of 10, a
                            // drag of 27 gives 20 and a drag of -23 gives -20.
                            int iY = (iMoveY / sGridSize.Height) * sGridSize.Height;
                            _LineElement.StartNode = new Point(_LineElement.StartNode.X, _LineElement.StartNode.Y + iY);
                        }
                        break;
                }
            } else if (CorrelativeElement is BoxElement) {
                BoxElement _BoxElement = CorrelativeElement as BoxElement;
                if (_BoxElement.Size.Height > iMoveY) {
                    int iHeight = (iMoveY / sGridSize.Height) * sGridSize.Height;
                    // The height shrinks by the amount the top moves down. Example: a box at Y 40
                    // with height 100, dragged by -23 on a 10-pixel grid, gets height 120 at Y 20,
                    // so its bottom stays at 140.
                    _BoxElement.Size = new Size(_BoxElement.Size.Width, _BoxElement.Size.Height + (iHeight * -1));
                    _BoxElement.Location = new Point(_BoxElement.Location.X, _BoxElement.Location.Y + iHeight);
                }
            }
        }
        /// <summary>
        /// Moves the bottom edge: the line's end point or the box's height changes, and the top
        /// stays fixed.
        /// </summary>
        private void MoveBotton(int iMoveX,int iMoveY,Size sGridSize) {
            if (CorrelativeElement.GetType() == typeof(LineElement)) {
                LineElement _LineElement = CorrelativeElement as LineElement;
                switch (_LineElement.Type) {
                    case LineElement.LineType.VerticalLine:
                        // Requires the new end Y, before snapping, to stay below the start Y.
                        if (_LineElement.StartNode.Y < _LineElement.EndNode.Y + iMoveY) {
                            int iY = (iMoveY / sGridSize.Height) * sGridSize.Height;
                            _LineElement.EndNode = new Point(_LineElement.EndNode.X, _LineElement.EndNode.Y + iY);
                        }
                        break;
                }
            } else if (CorrelativeElement is BoxElement) {
                BoxElement _BoxElement = CorrelativeElement as BoxElement;
                // An upward drag is applied only while it is smaller than the current height.
                if (_BoxElement.Size.Height > iMoveY * -1) {
                    int iHeight = (iMoveY / sGridSize.Height) * sGridSize.Height;
                    _BoxElement.Size = new Size(_BoxElement.Size.Width, _BoxElement.Size.Height + iHeight);
                }
            }
        }
        
        /// <summary>
        /// Moves the left edge or start point. A free line's start moves on both axes, a horizontal
        /// line's start moves only in X, and a box keeps its right edge fixed.
        /// </summary>
        private void MoveLeft(int iMoveX,int iMoveY,Size sGridSize) {
            if (CorrelativeElement.GetType() == typeof(LineElement)) {
                LineElement _LineElement = CorrelativeElement as LineElement;
                // Example on a 10x10 grid: a drag of (-14, 7) gives iX -10 and iY 0.
                int iX = (iMoveX / sGridSize.Width) * sGridSize.Width;
                int iY = (iMoveY / sGridSize.Height) * sGridSize.Height;
                switch (_LineElement.Type) {
                    case LineElement.LineType.Line:
                        _LineElement.StartNode = new Point(_LineElement.StartNode.X + iX, _LineElement.StartNode.Y + iY);
                        break;
                    case LineElement.LineType.HorizontalLine:
                        // Compares the unsnapped X drag with the line's length, so the start
                        // cannot pass the end.
                        if (_LineElement.EndNode.X - _LineElement.StartNode.X > iMoveX)
                            _LineElement.StartNode = new Point(_LineElement.StartNode.X + iX, _LineElement.StartNode.Y);
                        break;
                }
            } else if (CorrelativeElement is BoxElement) {
                BoxElement _BoxElement = CorrelativeElement as BoxElement;
                if (_BoxElement.Size.Width > iMoveX) {
                    int iWidth = (iMoveX / sGridSize.Width) * sGridSize.Width;
                    _BoxElement.Size = new Size(_BoxElement.Size.Width + (iWidth * -1), _BoxElement.Size.Height);
                    _BoxElement.Location = new Point(_BoxElement.Location.X + iWidth, _BoxElement.Location.Y);
                }
            }
        }
        /// <summary>
        /// Moves the right edge or end point. A free line's end moves on both axes, a horizontal
        /// line's end moves only in X, and a box widens or narrows while its left edge stays fixed.
        /// </summary>
        private void MoveRight(int iMoveX,int iMoveY,Size sGridSize) {
            if (CorrelativeElement.GetType() == typeof(LineElement)) {
                int iX = (iMoveX / sGridSize.Width) * sGridSize.Width;
                int iY = (iMoveY / sGridSize.Height) * sGridSize.Height;
                LineElement _LineElement = CorrelativeElement as LineElement;
                switch (_LineElement.Type) {
                    case LineElement.LineType.Line:
                        _LineElement.EndNode = new Point(_LineElement.EndNode.X + iX, _LineElement.EndNode.Y + iY);
                        break;
                    case LineElement.LineType.HorizontalLine:
                        // This guard uses the snapped offset iX, not the raw drag.
                        if (_LineElement.StartNode.X < _LineElement.EndNode.X + iX)
                            _LineElement.EndNode = new Point(_LineElement.EndNode.X + iX, _LineElement.EndNode.Y);
                        break;
                }
            } else if (CorrelativeElement is BoxElement) {
                BoxElement _BoxElement = CorrelativeElement as BoxElement;
                // A leftward drag is applied only while it is smaller than the current width.
                if (_BoxElement.Size.Width > iMoveX * -1) {
                    int iWidth = (iMoveX / sGridSize.Width) * sGridSize.Width;
                    _BoxElement.Size = new Size(_BoxElement.Size.Width + iWidth, _BoxElement.Size.Height);
                }
            }
        }

        #endregion
        #region Structs/Enums
        /// <summary>
        /// Only Top, Botton, Left and Right have movement code in Move.
        /// </summary>
        public enum SizeType {
            Top,
            Botton,
            Left,
            Right,
            LeftTop,
            LeftBotton,
            RightTop,
            RightBotton
        }
        #endregion

    }
}
