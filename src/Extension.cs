// 描述:框选的控件容器 在事件中返回一个点和一个Size 用于在表单设计时的框选

using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace ZENLEREX.Win.Reporting.Basics
{
    /// <summary>
    /// 框选控件容器
    /// </summary>
    public class Extension
    {
        private Panel TopLine;     //上面横线面板
        private Panel DownLine;    //下面横线面板
        private Panel RightLine;   //右边竖线面板
        private Panel LeftLine;    //左边竖线面板
        private Control obj;       //被框选的控件
        private Hashtable objHashtable;//被框选的控件哈希表

        /// <summary>
        /// Anchor point of the drag, in the client coordinates of obj, because the mouse handlers
        /// are attached to obj itself.
        /// </summary>
        private int iMoveX = 0;    //鼠标按下时X轴的坐标
        private int iMoveY = 0;    //鼠标按下时y轴的坐标
        /// <summary>
        /// Set only by a left-button press and cleared by the next button release of any kind.
        /// While it is false, mouse moves over obj change nothing.
        /// </summary>
        private bool bClick = false;//判断是否启动描线事件

        /// <summary>
        /// The four edge panels are added as child controls of InObj, so their Left and Top values
        /// share obj's client coordinates with the mouse positions.
        /// </summary>
        public Extension(Control InObj, Hashtable InHashtable)
        {
            this.obj = InObj;
            this.objHashtable = InHashtable;

            //面板初始化
            this.TopLine = new Panel();
            this.TopLine.Name = "TopLine";

            this.DownLine = new Panel();
            this.DownLine.Name = "DownLine";

            this.RightLine = new Panel();
            this.RightLine.Name = "RightLine";

            this.LeftLine = new Panel();
            this.LeftLine.Name = "LeftLine";

            // The edges stay hidden until a left press starts a selection.
            this.LeftLine.Visible = false;
            this.TopLine.Visible = false;
            this.RightLine.Visible = false;
            this.DownLine.Visible = false;

            //面板绘画事件初始化
            this.TopLine.Paint += new System.Windows.Forms.PaintEventHandler(this.Line_Paint);
            this.DownLine.Paint += new System.Windows.Forms.PaintEventHandler(this.Line_Paint);
            this.RightLine.Paint += new System.Windows.Forms.PaintEventHandler(this.Line_Paint);
            this.LeftLine.Paint += new System.Windows.Forms.PaintEventHandler(this.Line_Paint);

            //对象的事件初始化
            this.obj.MouseDown += new System.Windows.Forms.MouseEventHandler(this.obj_MouseDown);
            this.obj.MouseUp += new System.Windows.Forms.MouseEventHandler(this.obj_MouseUp);
            this.obj.MouseMove += new MouseEventHandler(this.obj_MouseMove);

            //将面板添加到对象容器中
            this.obj.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.LeftLine,
            this.TopLine,
            this.RightLine,
            this.DownLine});
        }
        //绘制面板样式事件方法
        private void Line_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Fills each panel's visible area with red grid dots 2 pixels apart. A 1-pixel-thick
            // edge therefore shows as a dotted red line.
            System.Drawing.Size ss = new Size(2, 2);
            System.Windows.Forms.ControlPaint.DrawGrid(e.Graphics, e.ClipRectangle, ss, System.Drawing.Color.Red);
        }

        //对象的鼠标按下事件方法
        private void obj_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            //判断鼠标按下的键是左键 
            if (e.Button == MouseButtons.Left)
            {
                //初始化面板
                this.TopLine.Location = new Point(e.X, e.Y);
                // All four edges start at the press point with zero length. A click with no drag
                // therefore yields an empty rectangle at that point.
                this.LeftLine.Location = new Point(e.X, e.Y);
                this.DownLine.Location = new Point(e.X, e.Y);
                this.RightLine.Location = new Point(e.X, e.Y);

                // Horizontal edges are 1 pixel high and grow in width. Vertical edges are 1 pixel
                // wide and grow in height.
                this.TopLine.Width = 0;
                this.TopLine.Height = 1;

                this.DownLine.Width = 0;
                this.DownLine.Height = 1;

                this.LeftLine.Height = 0;
                this.LeftLine.Width = 1;

                this.RightLine.Height = 0;
                this.RightLine.Width = 1;

                //获取鼠标按下时的X轴坐标
                this.iMoveX = e.X;
                //获取鼠标按下时的Y轴坐标
                this.iMoveY = e.Y;

                //调整面板在控件容器中的显示位置
                this.obj.Controls.SetChildIndex(this.LeftLine, 0);
                // Index 0 is the front of the z-order, so the edges are drawn above obj's other
                // children. Because DownLine is moved last, it ends up frontmost.
                this.obj.Controls.SetChildIndex(this.TopLine, 0);
                this.obj.Controls.SetChildIndex(this.RightLine, 0);
                this.obj.Controls.SetChildIndex(this.DownLine, 0);

                //设置面板显示
                this.LeftLine.Visible = true;
                this.TopLine.Visible = true;
                this.RightLine.Visible = true;
                this.DownLine.Visible = true;

                //开启描线事件
                bClick = true;
            }
        }

        //描线事件方法
        private void obj_MouseMove(object sender, MouseEventArgs e)
        {
            //判断是否启动描线事件
            if (this.bClick == true)
            {
                // Width and height are absolute distances from the anchor, and the top-left corner
                // is the smaller coordinate on each axis. Example: press at (50,40) and move to
                // (30,70). Then w=20, and TopLine and DownLine start at x=30. Also h=30, and the
                // vertical edges start at y=40. DownLine.Top becomes 70 and RightLine.Left becomes
                // 30, while LeftLine keeps x=50 from the press. After a leftward drag, the edge
                // named Right is actually on the left. obj.Refresh then repaints obj and its
                // children each time the mouse moves.
                int w = 0;
                //判断描线时描线的X坐标是否大于鼠标按下时的X坐标
                if (e.X > this.iMoveX || e.X == iMoveX)
                {
                    //描线时描线的x坐标减去鼠标按下时的x坐标为面板的长度         
                    w = e.X - this.iMoveX;
                    //面板的左边起始位置等于鼠标按下时的x坐标
                    this.TopLine.Left = this.iMoveX;
                    this.DownLine.Left = this.iMoveX;
                }
                else
                {
                    //鼠标按下时的X坐标减去描线的X坐标为面板的长度
                    w = this.iMoveX - e.X;
                    //面板的左边起始位置等于描线的X坐标
                    this.TopLine.Left = e.X;
                    this.DownLine.Left = e.X;
                }
                // TopLine.Top and LeftLine.Left are never changed here, so they stay at the
                // anchor. DownLine.Top and RightLine.Left always follow the pointer.
                int h = 0;
                //判断描线时描线的Y坐标是否大于鼠标按下时的Y坐标
                if (e.Y > this.iMoveY || e.Y == iMoveY)
                {
                    //描线时描线的Y坐标减去鼠标按下时的Y坐标为面板的高度
                    h = e.Y - this.iMoveY;
                    //左边竖线面板的起始位置等于鼠标按下时的y轴坐标
                    this.LeftLine.Top = this.iMoveY;
                    //右边竖线面板的起始位置等于鼠标按下时的y轴坐标
                    this.RightLine.Top = this.iMoveY;
                }
                else
                {
                    //鼠标按下时的Y坐标减去描线的Y坐标等于面板的长度
                    h = this.iMoveY - e.Y;
                    //竖线面板的起始位置等于描线的y轴坐标
                    this.LeftLine.Top = e.Y;
                    // An upward drag puts both vertical edges' Top at the pointer. In that case
                    // DownLine, which follows e.Y, ends up above TopLine.
                    this.RightLine.Top = e.Y;
                }

                //设置横线面板的长度
                this.TopLine.Width = w;
                //设置下横线面板的长度
                this.DownLine.Width = w;
                //设置下横线面板的坐标的Y坐标等于描线的Y坐标
                this.DownLine.Top = e.Y;
                //设置左竖线面板的高度
                this.LeftLine.Height = h;
                //设置右竖线面板的左边起始位置坐标为描线时的X轴坐标
                this.RightLine.Left = e.X;
                //设置右面线面板的高度等于高度变量h
                this.RightLine.Height = h;

                //重绘控件容器
                this.obj.Refresh();
            }
        }

        //对象的鼠标按下并释放事件
        private void obj_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            //判断是否启动描线事件
            if (this.bClick == true)
            {
                //关闭描线事件
                this.bClick = false;
                //隐藏面板
                this.LeftLine.Visible = false;
                // The edges are hidden on the release of any button while a drag is active, and
                // whether or not the event has subscribers.
                this.TopLine.Visible = false;
                this.RightLine.Visible = false;
                // The reported rectangle is read from TopLine.Left, LeftLine.Top, TopLine.Width
                // and LeftLine.Height. These already hold the normalized corner and the absolute
                // size from the last MouseMove, so the rectangle's width and height are never
                // negative. The rectangle is in obj's client coordinates, and sender is the
                // control that raised MouseUp.
                this.DownLine.Visible = false;

                //判断描线事件是否为空
                if (this.ExtensionMouseUpEvent != null)
                {
                    //重新指定一个点
                    Point p = new Point(this.TopLine.Left, this.LeftLine.Top);

                    //重新指定一个Size
                    Size ss = new Size(this.TopLine.Width, this.LeftLine.Height);
                    //这个矩形包含绘制区域的位置和大小
                    Rectangle rr = new Rectangle(p, ss);

                    //出发描线事件 将描线的大小回传
                    this.ExtensionMouseUpEvent(sender, rr);
                }
            }
        }

        //新增描线事件
        [System.ComponentModel.Category("新增"), System.ComponentModel.Description("释放鼠标时产生")]
        public event ExtensionMouseEventHandler ExtensionMouseUpEvent;
        //定义代理类型
        public delegate void ExtensionMouseEventHandler(object sender, System.Drawing.Rectangle e);
    }
}
