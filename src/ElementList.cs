/*
 * Keeps the elements of one report section in a list and handles their design-time editing: adding
 * grid-snapped elements of several kinds, keeping names unique, hit-testing lines and boxes under
 * the mouse, tracking focus through IsFocus and IsMainFocus, moving, cutting, copying, deleting
 * and painting. RefreshNodeList builds resize handles for focused elements, and PaintGraphics
 * calls it before drawing, so the handles follow the current selection. ClosestNode and MoveNode
 * read that node list as it stood at the last refresh. Cut and copy write rows into a DataSet held
 * in a static field that every instance shares. Add raises AddElementEvent, and selection raises
 * SelectElementEvent when the event arguments ask for it.
 */
namespace ZENLEREX.Win.Reporting.Basics
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Design;
    using CartographyElements = ZENLEREX.Win.Reporting.Basics.Cartography;

    public class ElementList
    {
        /// <summary>
        /// Every entry is treated as a BaseElement throughout, by casts in Edit, ValidityName,
        /// SelectElement and the move methods; an entry of any other type makes those methods
        /// throw.
        /// </summary>
        public System.Collections.ArrayList _List = new System.Collections.ArrayList();
        /// <summary>
        /// Resize handles for focused elements. RefreshNodeList clears and rebuilds this list, so
        /// it only holds what was focused at the last refresh.
        /// </summary>
        private System.Collections.ArrayList _NodeList = new System.Collections.ArrayList();
        /// <summary>
        /// Draws each element from PaintGraphics, in list order.
        /// </summary>
        private ZENLEREX.Win.Reporting.Basics.PaintRepor _PaintRepor = new PaintRepor();
        /// <summary>
        /// Static copy buffer shared by all instances: a DataSet with the "ElementList" and
        /// "GridColumnElement" tables that Edit fills. It stays null until a cut or copy actually
        /// stores something.
        /// </summary>
        public static object CopyElementList = null;

        /// <summary>
        /// Raised from SelectElement only when the arguments have OccurEvent set, with this list as
        /// the sender.
        /// </summary>
        [CategoryAttribute("新增"),DescriptionAttribute("选中元素时产生")]
        public event ElementEventHandler SelectElementEvent;
        /// <summary>
        /// Raised only by the Add overload that builds elements, with the new element as sender and
        /// null arguments. Add(object) never raises it.
        /// </summary>
        [CategoryAttribute("新增"), DescriptionAttribute("新增元素时产生")]
        public event EventHandler AddElementEvent;

        /// <summary>
        /// 报表区列表数创建
        /// </summary>
        public ElementList()
        {
        }

        /// <summary>
        /// 得到列表的元素个数
        /// </summary>
        public int Count
        {
            get { return _List.Count; }
        }
        /// <summary>
        /// 得到列表中某个元素
        /// </summary>
        /// <param name="Index">索引</param>
        /// <returns>得到的元素</returns>
        public object this[int Index]
        {
            get { return _List[Index]; }
        }
        /// <summary>
        /// 返回节点列表
        /// </summary>
        public System.Collections.ArrayList NodeList
        {
            get
            {
                // Returns the live field itself, so callers see and share the same list that
                // RefreshNodeList rebuilds.
                return _NodeList;
            }
        }
        /// <summary>
        /// 向报表区添加元素
        /// </summary>
        /// <param name="oSection">添加元素的区（Section）</param>
        /// <param name="eElem">元素类型</param>
        /// <param name="pStartNode">添加的元素坐标</param>
        /// <param name="GridSize">矩形网格大小</param>
        /// <returns>新增加的元素</returns>
        public object Add(object oSection, Element eElem, System.Drawing.Point pStartNode, Size GridSize,System.Data.DataSet dsDataSource)
        {
            // Integer division truncates toward zero. With a 10x10 grid, (47,23) becomes (40,20),
            // and a negative -7 becomes 0. A zero grid width or height throws
            // DivideByZeroException.
            pStartNode = new System.Drawing.Point(pStartNode.X / GridSize.Width * GridSize.Width, pStartNode.Y / GridSize.Height * GridSize.Height);//坐标对齐

            object oElement = null;
            System.Drawing.Point pEndNode;
            CartographyElements.LineElement LineElem;

            // Element.Finger has no case here, so oElement stays null. Nothing is added and no add
            // event fires, but SelectElement below still runs with a null element, which removes
            // focus from every element.
            switch (eElem)//添加元素
            {
                case Element.Line:
                    // A default line is ten grid cells long. For example, a start of (40,20) with
                    // a 10x10 grid gives an end of (140,20).
                    pEndNode = new System.Drawing.Point(pStartNode.X + GridSize.Width * 10, pStartNode.Y);
                    LineElem = new CartographyElements.LineElement(pStartNode, pEndNode);
                    LineElem.Type = CartographyElements.LineElement.LineType.Line;
                    LineElem.Name = "Line0";
                    LineElem.Section = oSection;
                    _List.Add(LineElem);
                    oElement = LineElem;
                    break;

                case Element.HorizontalLine:
                    pEndNode = new System.Drawing.Point(pStartNode.X + GridSize.Width * 10, pStartNode.Y);
                    LineElem = new CartographyElements.LineElement(pStartNode, pEndNode);
                    LineElem.Type = CartographyElements.LineElement.LineType.HorizontalLine;
                    LineElem.Name = "Line0";
                    LineElem.Section = oSection;
                    _List.Add(LineElem);
                    oElement = LineElem;
                    break;

                case Element.VerticalLine:
                    // Vertical lines extend ten grid heights downward from the snapped start
                    // point.
                    pEndNode = new System.Drawing.Point(pStartNode.X, pStartNode.Y + GridSize.Height * 10);
                    LineElem = new CartographyElements.LineElement(pStartNode, pEndNode);
                    LineElem.Type = CartographyElements.LineElement.LineType.VerticalLine;
                    LineElem.Name = "Line0";
                    LineElem.Section = oSection;
                    _List.Add(LineElem);
                    oElement = LineElem;
                    break;

                case Element.Label:
                    // Both the width and the height are taken from GridSize.Width, so a 10x8 grid
                    // gives a 100x30 label.
                    CartographyElements.LabelElement LabelElem = new CartographyElements.LabelElement(pStartNode, new Size(GridSize.Width * 10, GridSize.Width * 3));
                    LabelElem.Name = "Label0";
                    LabelElem.Section = oSection;
                    // The text is copied from the name before ValidityName runs. If the name is
                    // then changed to Label1, the text still reads Label0.
                    LabelElem.Text = LabelElem.Name;
                    _List.Add(LabelElem);
                    oElement = LabelElem;
                    break;

                case Element.Field:
                    CartographyElements.FieldElement FieldElem = new CartographyElements.FieldElement(pStartNode, new Size(GridSize.Width * 10,GridSize.Width * 3));
                    FieldElem.Name = "Field0";
                    FieldElem.Section = oSection;
                    // The field keeps the DataSet reference passed in by the caller.
                    FieldElem.dsDataSource = dsDataSource;
                    _List.Add(FieldElem);
                    oElement = FieldElem;
                    break;
                case Element.Grid:
                    // Only a location is given here; the grid element's size comes from its own
                    // constructor.
                    CartographyElements.GirdElement FormGridElem = new CartographyElements.GirdElement(pStartNode);
                    FormGridElem.Name = "Grid0";
                    FormGridElem.Section = oSection;
                    _List.Add(FormGridElem);
                    oElement = FormGridElem;
                    break;

            }
            // The name is made unique after the element is already in _List. The new element is
            // not compared against itself, so it keeps "Line0" when no other element has it.
            if (oElement != null)
                ValidityName(oElement);

            if (AddElementEvent != null && oElement != null)
            {
                // Arguments are passed as null, so handlers must use the sender to reach the new
                // element.
                AddElementEvent(oElement, null);
            }
            // This makes the new element the only focused, main-focused element and raises
            // SelectElementEvent. When oElement is null, it instead clears focus on every element.
            SelectElement(new ElementEventArgs(oElement, true));

            // Returns null for Element.Finger.
            return oElement;
        }
        /// <summary>
        /// Adds an already built element as it is: no grid snapping, no selection change and no
        /// AddElementEvent.
        /// </summary>
        public void Add(object oElement)
        {
            // This overload checks the name before adding, so the element keeps its name when it
            // is unique.
            ValidityName(oElement);
            _List.Add(oElement);
        }
        /// <summary>
        /// 对当前选中的元素状态进行编辑（如删除、复制、剪切等）
        /// </summary>
        /// <param name="iType">类型（1、剪切 2、复制 其他、删除）</param>
        public void Edit(int iType)
        {
            // An existing buffer is reused, so a new cut or copy appends rows to the tables
            // already in CopyElementList rather than replacing them.
            DataSet myDS = null;
            DataTable myDTElements = null, myDTGridColumnElements = null;
            // The buffer is cast to DataSet and its tables are looked up by name. If either table
            // is missing, the lookup yields null and a later NewRow or GetElementInfo call has no
            // table to write into.
            if (CopyElementList != null)//已经复制
            {
                myDS = (DataSet)CopyElementList;
                myDTElements = myDS.Tables["ElementList"];
                myDTGridColumnElements = myDS.Tables["GridColumnElement"];
            }
            // The count is cached and decremented along with each removal, so the loop bound stays
            // in step with the shrinking list.
            int icounts = _List.Count;
            for (int i = 0; i < icounts; i++)
            {
                if (((CartographyElements.BaseElement)_List[i]).IsFocus)//选中的元素
                {
                    if (iType == 1 || iType == 2)//复制
                    {
                        // The buffer is created lazily on the first copied element, using the
                        // table layouts from TemplateStructure.
                        if (myDS == null)
                        {
                            myDS = new DataSet();
                            TemplateStructure TS = new TemplateStructure();
                            myDTElements = TS.CreateElementTemplateStructure();
                            myDTGridColumnElements = TS.CreateGridColumnElementTemplateStructure();
                            myDS.Tables.Add(myDTElements);
                            myDS.Tables.Add(myDTGridColumnElements);
                        }
                        DataRow myDR = myDTElements.NewRow();
                        TemplateStructure myTS = new TemplateStructure();
                        // Writes the element's properties into the new row. The grid-column table
                        // is passed too, so grid elements can add their column rows there.
                        myTS.GetElementInfo(_List[i], myDR, myDTGridColumnElements);
                        myDTElements.Rows.Add(myDR);
                    }
                    // Cut (1) and delete (any value other than 1 or 2) remove the element; copy
                    // (2) leaves it in place.
                    if (iType != 2)//剪切或删除
                    {
                        _List.Remove(_List[i]);
                        // Removal shifts later items down by one, so i steps back to recheck the
                        // same slot. Example: with focused items at 2 and 3, removing 2 moves the
                        // old item 3 into slot 2, i becomes 1, and the loop increment brings it
                        // back to 2.
                        i--;
                        icounts--;
                    }
                }
            }
            // A delete that copies nothing leaves the buffer untouched. It stays null if nothing
            // was ever copied.
            if (myDS != null)
                CopyElementList = myDS;
        }
        /// <summary>
        /// 对新增元素进行名字的唯一性检查
        /// </summary>
        /// <param name="oElement">新增的元素</param>
        private void ValidityName(object oElement)
        {
            // The check starts from the element's current name; a new candidate is only generated
            // after a clash.
            string sName = ((CartographyElements.BaseElement)oElement).Name;
            // Each element type has its own suffix counter, starting at 0.
            int lbl = 0, Fld = 0, Ln = 0, Grid = 0;
            int icounts = _List.Count;
            for (int x = 0; x < icounts; x++)
            {
                // Reference comparison skips the element itself, so an element already in the list
                // does not clash with its own name.
                if (_List[x] != oElement && ((CartographyElements.BaseElement)_List[x]).Name == sName)
                {
                    // Worked case: the list holds Label0 and Label1, and a new label is named
                    // Label0. The first clash sets Label0 (lbl becomes 1), the rescan clashes
                    // again and sets Label1, the next clash sets Label2, and the final rescan
                    // finds no match, so the label ends as Label2.
                    if (oElement.GetType() == typeof(CartographyElements.LabelElement))
                    {
                        sName = "Label" + lbl;
                        lbl++;
                    }
                    else if (oElement.GetType() == typeof(CartographyElements.FieldElement))
                    {
                        sName = "Field" + Fld;
                        Fld++;
                    }
                    else if (oElement.GetType() == typeof(CartographyElements.LineElement))
                    {
                        sName = "Line" + Ln;
                        Ln++;
                    }
                    else if (oElement.GetType() == typeof(CartographyElements.GirdElement))
                    {
                        // Grid elements are renamed with the prefix "Gird", not the "Grid" used by
                        // Add. A second grid added as Grid0 therefore becomes Gird0.
                        sName = "Gird" + Grid;
                        Grid++;
                    }
                    // Resetting to -1 restarts the scan after the post-increment, so the new name
                    // is rechecked against every element, including ones already passed. Suffixes
                    // count up from 0, so a second label gets "Label1" when "Label0" is taken.
                    x = -1;
                }
            }
            ((CartographyElements.BaseElement)oElement).Name = sName;
        }

        /// <summary>
        /// 得到按鼠标点击的元素
        /// </summary>
        /// <param name="PtX">X坐标</param>
        /// <param name="PtY">Y坐标</param>
        /// <returns>元素</returns>
        public object ClosestElement(int PtX, int PtY)
        {
            // The mouse point is lifted to 3D with z = 0 so it can be projected onto line segments
            // using Point3D.
            CartographyElements.Point3D PtMouse = new CartographyElements.Point3D(PtX, PtY, 0);
            int ElementCounts = _List.Count;
            if (ElementCounts == 0) return null;

            // The list is searched from the end. PaintGraphics draws in list order, so later
            // entries lie on top, and the element returned is the topmost one under the point.
            for (int i = ElementCounts - 1; i >= 0; i--)
            {
                if (_List[i].GetType() == typeof(CartographyElements.LineElement))
                {
                    CartographyElements.LineElement LineElement = _List[i] as CartographyElements.LineElement;
                    CartographyElements.Point3D p1 = new ZENLEREX.Win.Reporting.Basics.Cartography.Point3D(LineElement.StartNode.X, LineElement.StartNode.Y, 0);
                    CartographyElements.Point3D p2 = new ZENLEREX.Win.Reporting.Basics.Cartography.Point3D(LineElement.EndNode.X, LineElement.EndNode.Y, 0);
                    // The distance from the mouse to its projection onto the line through the two
                    // endpoints decides the hit; less than 2 units counts.
                    CartographyElements.Point3D NearestPoint = CartographyElements.Point3D.ProjectOnLine(PtMouse, p1, p2);
                    double d = ZENLEREX.Win.Reporting.Basics.Cartography.Point3D.DistanceBetween(PtMouse, NearestPoint);

                    if (d < 2) return _List[i];
                }
                else if (_List[i] is CartographyElements.BoxElement)
                {
                    CartographyElements.BoxElement BoxElement = _List[i] as CartographyElements.BoxElement;
                    Point TempPt = new Point(PtX, PtY);
                    // Boxes use the strict interior test in IsPointinRectangle, so a click exactly
                    // on a box edge does not select it.
                    if (IsPointinRectangle(TempPt, new Rectangle(BoxElement.Location, BoxElement.Size)))
                        return _List[i];
                }
            }

            return null;
        }
        /// <summary>
        /// 判断某个点是否在矩形框内
        /// </summary>
        /// <param name="p">点坐标</param>
        /// <param name="r">矩形</param>
        /// <returns></returns>
        public static bool IsPointinRectangle(System.Drawing.Point p, System.Drawing.Rectangle r)
        {
            bool IsIn = false;
            // All comparisons are strict, so the border is outside. For a rectangle at (0,0) with
            // size 10x10, (5,5) is in, but (0,5) and (10,5) are out.
            if (p.X > r.X && p.X < (r.X + r.Width) && p.Y > r.Y && p.Y < (r.Y + r.Height))
                IsIn = true;
            return IsIn;
        }
        /// <summary>
        /// 得到按单击左键点击的节点
        /// </summary>
        /// <param name="p">点击坐标</param>
        /// <returns>节点</returns>
        public object ClosestNode(Point p)
        {
            // Returns the first node in list order whose rectangle contains the point, or null.
            // Only handles of elements focused at the last RefreshNodeList are searched.
            int NodeCounts = _NodeList.Count;
            for (int i = 0; i < NodeCounts; i++)
            {
                CartographyElements.Node Node = _NodeList[i] as CartographyElements.Node;
                if (IsPointinRectangle(p, new Rectangle(Node.Location, Node.Size)))
                    return Node;
            }
            return null;
        }
        /// <summary>
        /// 选择列表中的元素
        /// </summary>
        /// <param name="eElementEventArgs">选择事件参数</param>
        public void SelectElement(ElementEventArgs eElementEventArgs)
        {
            // Null arguments are ignored, and no event is raised.
            if (eElementEventArgs == null) return;
            CartographyElements.BaseElement Element = eElementEventArgs.Element as CartographyElements.BaseElement;
            CartographyElements.BaseElement BeforeElement = null;
            // If the caller gave no BeforeElement, the target's current IsFocus and IsMainFocus
            // are snapshotted into a fresh BaseElement and stored on the arguments. The logic
            // below and any event handler then see the state from before this click.
            if (Element != null && eElementEventArgs.BeforeElement == null)
            {
                CartographyElements.BaseElement TempBeforeElement = new CartographyElements.BaseElement();
                TempBeforeElement.IsFocus = Element.IsFocus;
                TempBeforeElement.IsMainFocus = Element.IsMainFocus;
                eElementEventArgs.BeforeElement = TempBeforeElement;
                BeforeElement = TempBeforeElement;
            }
            else if (Element != null)
                BeforeElement = eElementEventArgs.BeforeElement as CartographyElements.BaseElement;

            int LstCounts = _List.Count;

            // This is the plain-click path, taken whenever Ctrl is not held.
            if (eElementEventArgs.IsCtrlKey == false || (Element == null && eElementEventArgs.IsCtrlKey == false))
            {
                for (int i = 0; i < LstCounts; i++)
                {
                    // If the clicked element was not already focused, or there is no element,
                    // every other element loses focus. If it was already focused, the others keep
                    // focus and only lose main focus, so clicking inside a multi-selection keeps
                    // the group and moves the main focus.
                    if (Element == null || Element.Equals(_List[i]) == false)
                    {
                        CartographyElements.BaseElement BE = _List[i] as CartographyElements.BaseElement;
                        if (BeforeElement == null || BeforeElement.IsFocus == false)
                        {
                            BE.IsFocus = false;
                            BE.IsMainFocus = false;
                        }
                        else
                            BE.IsMainFocus = false;
                    }
                }
                // The clicked element always ends up focused and main after a plain click.
                if (Element != null)
                {
                    Element.IsFocus = true;
                    Element.IsMainFocus =true;
                }
            }
            else if (Element != null)//有点击节点
            {
                // Ctrl-clicking an unfocused element adds it to the selection and makes it the
                // only main element.
                if (BeforeElement.IsFocus == false)//点击前节点不是绿色、也不是蓝色节点
                {
                    for (int i = 0; i < LstCounts; i++)
                    {
                        CartographyElements.BaseElement BE = _List[i] as CartographyElements.BaseElement;
                        BE.IsMainFocus = false;
                    }
                    Element.IsFocus = true;
                    Element.IsMainFocus = true;
                }
                else
                {

                    // Ctrl-clicking a focused element that is not main removes it from the
                    // selection; other elements are unchanged.
                    if (BeforeElement.IsMainFocus == false)//点击前节点是绿色（不是蓝色）
                        Element.IsFocus = false;
                    else//点击前主节点（蓝色）
                    {
                        // Ctrl-clicking the main element deselects it. The first still-focused
                        // element in list order is then promoted to main, and the arguments record
                        // this in IsMainFocus. If IsMainFocus was already true on entry, no
                        // element is promoted.
                        Element.IsFocus = false;
                        Element.IsMainFocus = false;
                        if (eElementEventArgs.IsMainFocus == false)//把第一个绿色节点变成第一个蓝色节点
                        {
                            for (int i = 0; i < LstCounts; i++)
                            {
                                CartographyElements.BaseElement BE = _List[i] as CartographyElements.BaseElement;
                                if (BE.IsFocus == true)
                                {
                                    BE.IsMainFocus = true;
                                    eElementEventArgs.IsMainFocus = true;
                                    break;
                                }
                            }

                        }
                    }
                }
            }
            // Selection state changes either way; only the notification depends on OccurEvent.
            if (eElementEventArgs.OccurEvent)
            {
                if (SelectElementEvent != null)
                {
                    SelectElementEvent(this, eElementEventArgs);
                }
            }
        }
        /// <summary>
        /// 选择列表中的元素
        /// </summary>
        /// <param name="sElementName">元素名称</param>
        /// <param name="bType">选择方式（true：在此列表中查找、false：在整个报表中查找）</param>
        /// <returns></returns>
        public object SelectElement(string sElementName, bool bType, string sSectionName)
        {
            // Returns the first match or null. With bType true, the compared string is
            // "[section]name TypeName", for example "[Detail]Label0 LabelElement" for section
            // Detail; with bType false, only the raw name is compared.
            int ItemCounts = _List.Count;
            for (int i = 0; i < ItemCounts; i++)
            {
                string sName;
                CartographyElements.BaseElement ItemElement = _List[i] as CartographyElements.BaseElement;
                if (bType)
                    sName = "[" + sSectionName + "]" + ItemElement.Name + " " + ItemElement.GetType().Name;
                else
                    sName = ItemElement.Name;
                if (sName == sElementName)
                    return _List[i];
            }
            return null;
        }
        public void SelectAllElement()
        {
            // Focuses every element and makes the first in list order the main one. No event is
            // raised, and the handles update only at the next RefreshNodeList.
            int ItemCounts = _List.Count;
            for (int i = 0; i < ItemCounts; i++)
            {
                CartographyElements.BaseElement p = (CartographyElements.BaseElement)_List[i];
                p.IsFocus = true;
                if (i == 0)
                    p.IsMainFocus = true;
                else
                    p.IsMainFocus = false;
            }
        }
        /// <summary>
        /// 刷新节点列表
        /// </summary>
        public void RefreshNodeList()
        {
            // The node list is rebuilt from scratch, so handles of elements that are no longer
            // focused disappear.
            _NodeList.Clear();
            int ItemCounts = _List.Count;
            for (int i = 0; i < ItemCounts; i++)
            {
                if (_List[i].GetType() == typeof(CartographyElements.LineElement))
                {
                    CartographyElements.LineElement LineElement = _List[i] as CartographyElements.LineElement;
                    if (LineElement.IsFocus)
                    {
                        // Lines get one handle at each endpoint. Sloped and horizontal lines tag
                        // them Left and Right, vertical lines Top and Botton, and MoveNode matches
                        // handles by these tags.
                        switch (LineElement.Type)
                        {
                            case CartographyElements.LineElement.LineType.Line://非水平垂直线
                            case CartographyElements.LineElement.LineType.HorizontalLine://水平线
                                CartographyElements.Node StartNode = new ZENLEREX.Win.Reporting.Basics.Cartography.Node( LineElement.StartNode, LineElement);
                                StartNode.Type = CartographyElements.Node.SizeType.Left;
                                _NodeList.Add(StartNode);
                                CartographyElements.Node EndNode = new ZENLEREX.Win.Reporting.Basics.Cartography.Node( LineElement.EndNode, LineElement);
                                EndNode.Type = CartographyElements.Node.SizeType.Right;
                                _NodeList.Add(EndNode);
                                break;
                            case CartographyElements.LineElement.LineType.VerticalLine://垂直线
                                CartographyElements.Node St = new ZENLEREX.Win.Reporting.Basics.Cartography.Node(LineElement.StartNode, LineElement);
                                St.Type = CartographyElements.Node.SizeType.Top;
                                _NodeList.Add(St);
                                CartographyElements.Node Ed = new ZENLEREX.Win.Reporting.Basics.Cartography.Node(LineElement.EndNode, LineElement);
                                Ed.Type = CartographyElements.Node.SizeType.Botton;
                                _NodeList.Add(Ed);
                                break;
                        }
                    }
                }
                else if (_List[i] is CartographyElements.BoxElement)
                {
                    CartographyElements.BoxElement BoxElement = _List[i] as CartographyElements.BoxElement;
                    if (BoxElement.IsFocus)
                    {
                        // Boxes get eight handles: the four edge midpoints and the four corners.
                        // For a box at (10,20) with size 40x30, top is (30,20), bottom (30,50),
                        // left (10,35), right (50,35), and the corners are (10,20), (10,50),
                        // (50,20) and (50,50). Halves use integer division.
                        Point pTemp = new Point(BoxElement.Location.X + BoxElement.Size.Width / 2, BoxElement.Location.Y);
                        CartographyElements.Node TopNode = new CartographyElements.Node(pTemp, BoxElement);
                        TopNode.Type = CartographyElements.Node.SizeType.Top;
                        _NodeList.Add(TopNode);

                        pTemp = new Point(BoxElement.Location.X + BoxElement.Size.Width / 2, BoxElement.Location.Y + BoxElement.Size.Height);
                        CartographyElements.Node BottomNode = new CartographyElements.Node(pTemp, BoxElement);
                        BottomNode.Type = CartographyElements.Node.SizeType.Botton;
                        _NodeList.Add(BottomNode);

                        pTemp = new Point(BoxElement.Location.X, BoxElement.Location.Y + BoxElement.Size.Height / 2);
                        CartographyElements.Node LeftNode = new CartographyElements.Node(pTemp, BoxElement);
                        LeftNode.Type = CartographyElements.Node.SizeType.Left;
                        _NodeList.Add(LeftNode);

                        pTemp = new Point(BoxElement.Location.X + BoxElement.Size.Width, BoxElement.Location.Y + BoxElement.Size.Height / 2);
                        CartographyElements.Node RightNode = new CartographyElements.Node(pTemp, BoxElement);
                        RightNode.Type = CartographyElements.Node.SizeType.Right;
                        _NodeList.Add(RightNode);

                        pTemp = new Point(BoxElement.Location.X, BoxElement.Location.Y);
                        CartographyElements.Node LeftTopNode = new CartographyElements.Node(pTemp, BoxElement);
                        LeftTopNode.Type = CartographyElements.Node.SizeType.LeftTop;
                        _NodeList.Add(LeftTopNode);

                        pTemp = new Point(BoxElement.Location.X, BoxElement.Location.Y + BoxElement.Size.Height);
                        CartographyElements.Node LeftBottonNode = new CartographyElements.Node(pTemp, BoxElement);
                        LeftBottonNode.Type = CartographyElements.Node.SizeType.LeftBotton;
                        _NodeList.Add(LeftBottonNode);

                        pTemp = new Point(BoxElement.Location.X + BoxElement.Size.Width, BoxElement.Location.Y);
                        CartographyElements.Node RightTopNode = new CartographyElements.Node(pTemp, BoxElement);
                        RightTopNode.Type = CartographyElements.Node.SizeType.RightTop;
                        _NodeList.Add(RightTopNode);

                        pTemp = new Point(BoxElement.Location.X + BoxElement.Size.Width, BoxElement.Location.Y + BoxElement.Size.Height);
                        CartographyElements.Node RightBottonNode = new CartographyElements.Node(pTemp, BoxElement);
                        RightBottonNode.Type = CartographyElements.Node.SizeType.RightBotton;
                        _NodeList.Add(RightBottonNode);

                    }
                }
            }
        }

        /// <summary>
        /// 移动选中的元素
        /// </summary>
        /// <param name="iMoveX">移动距离X</param>
        /// <param name="iMoveY">移动距离Y</param>
        public void MoveElement(int iMoveX, int iMoveY)
        {
            // Shifts every focused element by the raw offset, with no snapping and no clamping.
            // Lines move both endpoints; boxes move their location and keep their size.
            int ElementCounts = _List.Count;
            for (int i = 0; i < ElementCounts; i++)
            {
                if ((_List[i] as CartographyElements.BaseElement).IsFocus)
                {
                    if (_List[i].GetType() == typeof(CartographyElements.LineElement))//线
                    {
                        CartographyElements.LineElement LineElement = _List[i] as CartographyElements.LineElement;
                        LineElement.StartNode = new Point(LineElement.StartNode.X + iMoveX, LineElement.StartNode.Y + iMoveY);
                        LineElement.EndNode = new Point(LineElement.EndNode.X + iMoveX, LineElement.EndNode.Y + iMoveY);
                    }
                    else if (_List[i] is CartographyElements.BoxElement)//矩形框
                    {
                        CartographyElements.BoxElement BoxElem = _List[i] as CartographyElements.BoxElement;
                        BoxElem.Location = new Point(BoxElem.Location.X + iMoveX, BoxElem.Location.Y + iMoveY);
                    }
                }
            }
        }
        
        /// <summary>
        /// 移动选中的元素
        /// </summary>
        /// <param name="iElementAlreadyMoveX">已移动距离X</param>
        /// <param name="iElementAlreadyMoveY">已移动距离Y</param>
        /// <param name="GridSize">矩形网格大小</param>
        public void MoveElement(int iElementAlreadyMoveX, int iElementAlreadyMoveY, Size GridSize)
        {
            // The arguments are the total drag distance already applied to the elements. Each
            // element is moved back by that amount and forward by the snapped amount instead.
            // Example with a 10-unit grid: a drag of 27 snaps to 20, so X = 127 (100 plus 27)
            // becomes 127 - 27 + 20 = 120. A drag of -27 snaps to -20, because division truncates
            // toward zero.
            int iMoveX = iElementAlreadyMoveX / GridSize.Width * GridSize.Width;
            int iMoveY = iElementAlreadyMoveY / GridSize.Height * GridSize.Height;
            int ElementCounts = _List.Count;
            for (int i = 0; i < ElementCounts; i++)
            {
                if ((_List[i] as CartographyElements.BaseElement).IsFocus)
                {
                    if (_List[i].GetType() == typeof(CartographyElements.LineElement))//线
                    {
                        CartographyElements.LineElement LineElement = _List[i] as CartographyElements.LineElement;
                        LineElement.StartNode = new Point(LineElement.StartNode.X - iElementAlreadyMoveX + iMoveX, LineElement.StartNode.Y - iElementAlreadyMoveY + iMoveY);
                        LineElement.EndNode = new Point(LineElement.EndNode.X - iElementAlreadyMoveX + iMoveX, LineElement.EndNode.Y - iElementAlreadyMoveY + iMoveY);

                        // If an endpoint has gone negative, the whole line shifts by that amount,
                        // keeping its length and direction. Example: start Y -10 and end Y 30
                        // become 0 and 40. Each axis and endpoint is checked in turn.
                        if (LineElement.StartNode.Y < 0)
                        {
                            int MyY = LineElement.StartNode.Y * -1;
                            LineElement.StartNode = new Point(LineElement.StartNode.X, LineElement.StartNode.Y + MyY);
                            LineElement.EndNode = new Point(LineElement.EndNode.X, LineElement.EndNode.Y + MyY);

                        }
                        if (LineElement.EndNode.Y < 0)
                        {
                            int MyY = LineElement.EndNode.Y * -1;
                            LineElement.StartNode = new Point(LineElement.StartNode.X, LineElement.StartNode.Y + MyY);
                            LineElement.EndNode = new Point(LineElement.EndNode.X, LineElement.EndNode.Y + MyY);
                        }
                        if (LineElement.StartNode.X < 0)
                        {
                            int MyX = LineElement.StartNode.X * -1;
                            LineElement.StartNode = new Point(LineElement.StartNode.X + MyX, LineElement.StartNode.Y);
                            LineElement.EndNode = new Point(LineElement.EndNode.X + MyX, LineElement.EndNode.Y);
                        }
                        if (LineElement.EndNode.X < 0)
                        {
                            int MyX = LineElement.EndNode.X * -1;
                            LineElement.StartNode = new Point(LineElement.StartNode.X + MyX, LineElement.StartNode.Y);
                            LineElement.EndNode = new Point(LineElement.EndNode.X + MyX, LineElement.EndNode.Y);
                        }
                    }
                    else if (_List[i] is CartographyElements.BoxElement)
                    {
                        CartographyElements.BoxElement BoxElem = _List[i] as CartographyElements.BoxElement;
                        BoxElem.Location = new Point(BoxElem.Location.X - iElementAlreadyMoveX + iMoveX, BoxElem.Location.Y - iElementAlreadyMoveY + iMoveY);
                        // Boxes are clamped per axis: a negative X or Y is set to 0, and the other
                        // coordinate is kept.
                        if (BoxElem.Location.X < 0) BoxElem.Location = new Point(0, BoxElem.Location.Y);
                        if (BoxElem.Location.Y < 0) BoxElem.Location = new Point(BoxElem.Location.X, 0);
                    }
                }
            }
        }

        /// <summary>
        /// 移动节点元素
        /// </summary>
        /// <param name="iMoveX">X坐标移动的距离</param>
        /// <param name="iMoveY">Y坐标移动的距离</param>
        /// <param name="GridSize">矩形网格大小</param>
        /// <param name="nNode">移动的节点</param>
        public void MoveNode(int iMoveX, int iMoveY, Size GridSize, CartographyElements.Node nNode)
        {
            // Node.Move is called on every node whose Type equals nNode's, not only on nNode. With
            // two boxes selected, dragging one Right handle moves both boxes' Right handles.
            // Vertical lines and boxes share the Top and Botton tags.
            int ItemCounts = _NodeList.Count;
            for (int i = 0; i < ItemCounts; i++)
            {
                CartographyElements.Node p = _NodeList[i] as CartographyElements.Node;
                if (nNode.Type == p.Type)
                    p.Move(iMoveX, iMoveY, GridSize);

            }
        }
        /// <summary>
        /// 得到报表区编辑高度
        /// </summary>
        /// <returns>报表区编辑高度</returns>
        public int GetSectionEditHeight()
        {
            // Returns the lowest bottom edge among all elements. It starts at 0, so an empty list
            // gives 0 and negative coordinates never count. A box at Y 40 with height 30
            // contributes 70.
            int iSectionHeight = 0;
            int ElementCounts = _List.Count;
            for (int i = 0; i < ElementCounts; i++)
            {
                if (_List[i].GetType() == typeof(CartographyElements.LineElement))//线
                {
                    CartographyElements.LineElement Element = (CartographyElements.LineElement)_List[i];
                    if (Element.EndNode.Y > iSectionHeight)
                        iSectionHeight = Element.EndNode.Y;
                    if (Element.StartNode.Y > iSectionHeight)
                        iSectionHeight = Element.StartNode.Y;
                }
                else if (_List[i] is CartographyElements.BoxElement)
                {
                    CartographyElements.BoxElement Element = (CartographyElements.BoxElement)_List[i];
                    if (Element.Location.Y + Element.Size.Height > iSectionHeight)
                        iSectionHeight = Element.Location.Y + Element.Size.Height;
                }
            }
            return iSectionHeight;
        }

        /// <summary>
        /// 画元素
        /// </summary>
        /// <param name="gGraphics">Graphics对象</param>
        public void PaintGraphics(Graphics gGraphics, bool bLock)
        {
            // The handles are rebuilt first so they match the current focus state before they are
            // drawn.
            RefreshNodeList();
            int ElementCounts = Count;
            for (int i = 0; i < ElementCounts; i++)
                _PaintRepor.PaintElement(gGraphics, this[i]);
            int NodeCounts = NodeList.Count;
            for (int i = 0; i < NodeCounts; i++)
            {
                CartographyElements.Node _Node = NodeList[i] as CartographyElements.Node;
                SolidBrush sb;
                // Main-focus handles are filled blue, or black when bLock is set; other handles
                // are white, or silver when locked. Every handle gets a black outline.
                if (_Node.IsMainFocus)
                {
                    if (bLock == true)
                        sb = new SolidBrush(Color.Black);
                    else
                        sb = new SolidBrush(Color.Blue);
                }
                else
                {
                    if (bLock == true)
                        sb = new SolidBrush(Color.Silver);
                    else
                        sb = new SolidBrush(Color.White);
                }
                Rectangle rectTemp = new Rectangle(_Node.Location, _Node.Size);
                gGraphics.FillRectangle(sb, rectTemp);
                gGraphics.DrawRectangle(Pens.Black, rectTemp);
                // The brush is created per handle and disposed right away. Pens.Black is a shared
                // system pen and is not disposed.
                sb.Dispose();
            }
        }
        #region 
        /// <summary>
        /// 报表区元素
        /// </summary>
        public enum Element
        {
            /// <summary>
            /// Add has no case for Finger, so passing it adds nothing and clears the selection.
            /// </summary>
            Finger,
            HorizontalLine,
            VerticalLine,
            Line,
            Label,
            Field,
            Grid
        }

        /// <summary>
        /// 元素选中后事件
        /// </summary>
        /// <param name="sender">调用这个事件的对象或类</param>
        /// <param name="e">传递过去的事件</param>
        public delegate void ElementEventHandler(object sender, ElementEventArgs e);
        #endregion
        /// <summary>
        /// Carries one selection request: the target element, whether to raise the event, the Ctrl
        /// state, a snapshot of focus from before the click, and a main-focus flag that
        /// SelectElement may set when it promotes a new main element.
        /// </summary>
        public class ElementEventArgs : EventArgs
        {
            private object _Element;
            private object _BeforeElement;
            private bool _OccurEvent = false;
            private bool _IsCtrlKey = false;
            private bool _IsMainFocus=false;
            /// <summary>
            /// The target element is fixed at construction. IsCtrlKey and IsMainFocus start false,
            /// and BeforeElement starts null, which tells SelectElement to take its own snapshot.
            /// </summary>
            public ElementEventArgs(object oElement, bool bOccurEvent)
            {
                this._Element = oElement;
                this._OccurEvent = bOccurEvent;
            }
            public object Element
            {
                get
                {
                    return this._Element;
                }
            }
            public bool OccurEvent
            {
                get
                {
                    return this._OccurEvent;
                }
                set
                {
                    this._OccurEvent = value;
                }
            }
            public object BeforeElement
            {
                get
                {
                    return this._BeforeElement;
                }
                set
                {
                    this._BeforeElement = value;
                }
            }
            public bool IsCtrlKey
            {
                get
                {
                    return this._IsCtrlKey;
                }
                set
                {
                    this._IsCtrlKey = value;
                }
            }
            public bool IsMainFocus
            {
                get { return this._IsMainFocus; }
                set { this._IsMainFocus = value; }
            }
        }
    }

}
