/*
 * A Windows Forms control that holds one report section's ElementList and turns mouse, keyboard
 * and context-menu input into edits on it. A left press inserts an element of InsertObjectType,
 * grabs a resize node, or selects an element, and the chosen target is kept in oSelectElement.
 * Later moves drag that target. Release snaps the accumulated offset to GridSize and grows the
 * control's height. Painting is delegated to the list. Cut, copy, paste and delete are only raised
 * as events for the host, while select-all runs locally and the list's select and add events are
 * re-raised.
 */
using System;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ZENLEREX.Win.Reporting.Basics.Cartography;
namespace ZENLEREX.Win.Reporting.Basics
{	
	/// <summary>
	/// 操作区域
	/// </summary>
	public class SectionEditRegion : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Created in the constructor and used by every paint and input handler without a null
		/// check; public so the host can work on the same list.
		/// </summary>
		public ElementList _ElementList;	//元素集合
		private IContainer components;
		/// <summary>
		/// Passed to ElementList.Add when an element is inserted; not read anywhere else in this
		/// control.
		/// </summary>
		private DataSet _dsDataSource;	//数据源		
		/// <summary>
		/// 数据来源
		/// </summary>
		[Browsable(false),DescriptionAttribute("数据来源"),CategoryAttribute("数据" )]
		public DataSet dsDataSource
		{
			get{return _dsDataSource;}
			set{_dsDataSource = value;}
		}
		/// <summary>
		/// 在属性更改的时候发生
		/// </summary>
		[CategoryAttribute("新增"),DescriptionAttribute("更改InsertObjectType属性时产生")]
		public event System.EventHandler InsertObjectTypeChanged ;
        private ToolTip toolTip1;
        /// <summary>
        /// Finger means no insert mode; OnMouseDown and OnMouseMove compare against it to choose
        /// between inserting and selecting.
        /// </summary>
        private ElementList.Element _InsertObjectType;	//插入元素类型
		/// <summary>
		/// 插入元素类型
		/// </summary>
		public ElementList.Element InsertObjectType
		{
			get{return _InsertObjectType;}
			set
			{
				// Assigning the same value again does nothing, so the cursor and tooltip are not
				// reset.
				if(_InsertObjectType!=value)
				{
					_InsertObjectType=value;
					// A cross cursor and a tooltip show that the next left click will insert an
					// element; Finger turns insert mode off.
					if(_InsertObjectType!=ElementList.Element.Finger)	//修改光标
					{
						Cursor = Cursors.Cross;
						toolTip1.SetToolTip(this,"插入"+_InsertObjectType);
					}
					else
					{
						Cursor = Cursors.Default;
                        toolTip1.RemoveAll();
					}
				}
			}
		}
		
		/// <summary>
		/// 更改SectionEditMaxHeight时产生
		/// </summary>
        [DescriptionAttribute("更改SectionEditMaxHeight时产生"), CategoryAttribute("新增")]
        public event System.EventHandler SectionEditMinimalHeightChanged;

        /// <summary>
        /// Step used for snapping, keyboard moves and node resizing; OnMouseMove divides by both
        /// dimensions.
        /// </summary>
        private Size _GridSize;	//网格大小
        private ContextMenu cmEditObj;
        private MenuItem mDeleteElement;
        private MenuItem mCutElement;
        private MenuItem mCopyElement;
        private MenuItem mPlasterElement;
        private MenuItem mSeparator;
        private MenuItem mAllSelect;
        /// <summary>
        /// Only changed through IsCtrlKey, which the host sets; no key handler in this control
        /// updates it.
        /// </summary>
        private bool _IsCtrlKey;	// Ctrl健是否按下

        /// <summary>
        /// 网格大小
        /// </summary>
        public Size GridSize
		{
			get{return _GridSize;}
			set
			{
				// A width or height below 1 shows an error box and keeps the previous size; no
				// exception is thrown.
				if ( value.Height < 1 || value.Width < 1 )
					MessageBox.Show( "值超出范围！","Error",MessageBoxButtons.OK,MessageBoxIcon.Error );
				else
				{
					_GridSize = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// 选中元素时产生
		/// </summary>
		[CategoryAttribute("新增"),DescriptionAttribute("选中元素时产生")]
		public event ElementList.ElementEventHandler SelectElementEvent;

		/// <summary>
		/// 新增元素时产生
		/// </summary>
		[CategoryAttribute("新增"),DescriptionAttribute("新增元素时产生")]
		public event System.EventHandler AddElementEvent;

		/// <summary>
		/// 删除元素时产生
		/// </summary>
		[CategoryAttribute("新增"),DescriptionAttribute("删除元素时产生")]
		public event System.EventHandler DeleteElementEvent;

		/// <summary>
		/// 剪切元素时产生
		/// </summary>
		[CategoryAttribute("新增"),DescriptionAttribute("剪切元素时产生")]
		public event System.EventHandler CutElementEvent;

		/// <summary>
		/// 复制元素时产生
		/// </summary>
		[CategoryAttribute("新增"),DescriptionAttribute("复制元素时产生")]
		public event System.EventHandler CopyElementEvent;
		
		/// <summary>
		/// 粘贴元素时产生
		/// </summary>
		[CategoryAttribute("新增"),DescriptionAttribute("粘贴元素时产生")]
		public event System.EventHandler PlasterElementEvent;
		
		/// <summary>
		/// 选中全部元素时产生
		/// </summary>
		[CategoryAttribute("新增"),DescriptionAttribute("选中全部元素时产生")]
		public event System.EventHandler SelectAllElementEvent;
		
		#region 释放资源
		/// <summary>
		/// 释放所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region 加载内部组件	
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.cmEditObj = new System.Windows.Forms.ContextMenu();
            this.mCutElement = new System.Windows.Forms.MenuItem();
            this.mCopyElement = new System.Windows.Forms.MenuItem();
            this.mPlasterElement = new System.Windows.Forms.MenuItem();
            this.mDeleteElement = new System.Windows.Forms.MenuItem();
            this.mSeparator = new System.Windows.Forms.MenuItem();
            this.mAllSelect = new System.Windows.Forms.MenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            // 
            // cmEditObj
            // 
            this.cmEditObj.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mCutElement,
            this.mCopyElement,
            this.mPlasterElement,
            this.mDeleteElement,
            this.mSeparator,
            this.mAllSelect});
            this.cmEditObj.Popup += new System.EventHandler(this.cmEditObj_Popup);
            // 
            // mCutElement
            // 
            this.mCutElement.Index = 0;
            this.mCutElement.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.mCutElement.Text = "剪切";
            this.mCutElement.Click += new System.EventHandler(this.mEditObjItem_Click);
            // 
            // mCopyElement
            // 
            this.mCopyElement.Index = 1;
            this.mCopyElement.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.mCopyElement.Text = "复制";
            this.mCopyElement.Click += new System.EventHandler(this.mEditObjItem_Click);
            // 
            // mPlasterElement
            // 
            this.mPlasterElement.Index = 2;
            this.mPlasterElement.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.mPlasterElement.Text = "粘贴";
            this.mPlasterElement.Click += new System.EventHandler(this.mEditObjItem_Click);
            // 
            // mDeleteElement
            // 
            this.mDeleteElement.Index = 3;
            this.mDeleteElement.Shortcut = System.Windows.Forms.Shortcut.Del;
            this.mDeleteElement.Text = "删除";
            this.mDeleteElement.Click += new System.EventHandler(this.mEditObjItem_Click);
            // 
            // mSeparator
            // 
            this.mSeparator.Index = 4;
            this.mSeparator.Text = "-";
            // 
            // mAllSelect
            // 
            this.mAllSelect.Index = 5;
            this.mAllSelect.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            this.mAllSelect.Text = "全选";
            this.mAllSelect.Click += new System.EventHandler(this.mEditObjItem_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // SectionEditRegion
            // 
            this.ContextMenu = this.cmEditObj;
            this.Name = "SectionEditRegion";
            this.Size = new System.Drawing.Size(344, 120);
        }
		#endregion
		
		#region 重载
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g=e.Graphics;
			g.SmoothingMode=SmoothingMode.AntiAlias;
			base.OnPaint(e);
			// Lock is handed to the list's painting.
			_ElementList.PaintGraphics(e.Graphics,Lock);
		}

		/// <summary>
		/// Holds the Node or BaseElement grabbed by the last left press, or null; OnMouseUp treats
		/// a non-null value as the end of a drag or insert.
		/// </summary>
		private object oSelectElement;
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			// The press point is the drag reference, and the accumulated offset restarts at zero
			// for each press.
			iElementMoveX=e.X;
			iElementMoveY=e.Y;
			iElementAlreadyMoveX=0;
			iElementAlreadyMoveY=0;

			if(InsertObjectType!=ElementList.Element.Finger&&e.Button==MouseButtons.Left)
			{
				// The new element becomes the drag target, so the following release runs the snap
				// and height update. InsertObjectType is not reset here, so further clicks keep
				// inserting.
				oSelectElement=_ElementList.Add(this.Parent,InsertObjectType,new Point(e.X,e.Y),GridSize,dsDataSource);
				this.Invalidate();
				this.Focus();
				return;
			}

			if(e.Button==MouseButtons.Left)
			{
				// Resize nodes are tested before element bodies, so a handle wins where the two
				// overlap.
				object tObject=_ElementList.ClosestNode(new Point(e.X,e.Y));
				if(tObject!=null)
				{
					oSelectElement=tObject;
					this.Focus();
					return;
				}
				tObject=_ElementList.ClosestElement(e.X,e.Y);
				if(tObject!=null)
				{
					ElementList.ElementEventArgs eElementEventArgs=new ElementList.ElementEventArgs(tObject,true);
					eElementEventArgs.IsCtrlKey=IsCtrlKey;
					_ElementList.SelectElement(eElementEventArgs);
					oSelectElement=tObject;
					this.Focus();
					this.Invalidate();
					return;
				}
				// Reached on a click over empty space with tObject null; the list is still given a
				// selection call, and clearing oSelectElement keeps the release from snapping.
				ElementList.ElementEventArgs _eElementEventArgs=new ElementList.ElementEventArgs(tObject,true);
				_eElementEventArgs.IsCtrlKey=IsCtrlKey;
				_ElementList.SelectElement(_eElementEventArgs);
				oSelectElement=null;
				this.Focus();
				this.Invalidate();
			}

			
			// Inserts and hits return earlier, so base MouseDown is raised only for an empty-area
			// left click or a non-left button, and never while Ctrl is held.
			if(IsCtrlKey == true)
				return;

			base.OnMouseDown(e);

		}
		/// <summary>
		/// iElementMove holds the current drag reference point; iElementAlreadyMove holds the total
		/// element offset since the press.
		/// </summary>
		private int iElementMoveX;
		private int iElementMoveY;
		private int iElementAlreadyMoveX;
		private int iElementAlreadyMoveY;

		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			//移动对象
			if(Lock==false&&IsCtrlKey==false&&e.Button==MouseButtons.Left&&oSelectElement!=null)
			{
				if(oSelectElement.GetType()==typeof(ZENLEREX.Win.Reporting.Basics.Cartography.Node))
				{
					int iMoveX=e.X-iElementMoveX;
					int iMoveY=e.Y-iElementMoveY;
					// A node moves only after the pointer travels at least one grid step on an
					// axis. The reference then advances by whole steps: with width 10, a press at
					// 100 and a move to 117 give iMoveX 17, and the reference becomes 110.
					// Division truncates toward zero, so -17 advances it by -10.
					if(iMoveX>=GridSize.Width||iMoveX<=-GridSize.Width||iMoveY>=GridSize.Height||iMoveY<=-GridSize.Height)
					{
						_ElementList.MoveNode(iMoveX,iMoveY,GridSize,(ZENLEREX.Win.Reporting.Basics.Cartography.Node)oSelectElement);
						this.Invalidate();
					}
					iElementMoveX+=iMoveX/GridSize.Width*GridSize.Width;
					iElementMoveY+=iMoveY/GridSize.Height*GridSize.Height;
					return;
				}
				// Anything that is not a Node is cast to BaseElement. Only a focused element is
				// dragged, by the raw pixel delta; the total is kept for the grid snap on release.
				// For example, moves of 3 and then 5 pixels leave a total of 8.
				if(((ZENLEREX.Win.Reporting.Basics.Cartography.BaseElement)oSelectElement).IsFocus==true)
				{
					int iMoveX=e.X-iElementMoveX;
					int iMoveY=e.Y-iElementMoveY;
					_ElementList.MoveElement(iMoveX,iMoveY);
					iElementMoveX=e.X;
					iElementMoveY=e.Y;
					iElementAlreadyMoveX+=iMoveX;
					iElementAlreadyMoveY+=iMoveY;
					this.Invalidate();
					return;
				}
			}
			
			// When no button is held, the cursor shows what a press would do: a resize arrow over
			// a node, move arrows over the main focused element, and a hand over any other
			// element. While an insert type is set, it keeps the insert cross.
			if(e.Button==MouseButtons.None && _InsertObjectType==ElementList.Element.Finger)
			{
				object NodeObj = _ElementList.ClosestNode(new Point(e.X,e.Y));
				if(NodeObj!=null)
				{
					ZENLEREX.Win.Reporting.Basics.Cartography.Node tNode = NodeObj as ZENLEREX.Win.Reporting.Basics.Cartography.Node;
					// Node types not listed leave the cursor unchanged.
					switch (tNode.Type)
					{
						case ZENLEREX.Win.Reporting.Basics.Cartography.Node.SizeType.Top:
						case ZENLEREX.Win.Reporting.Basics.Cartography.Node.SizeType.Botton:
							Cursor = Cursors.SizeNS;
							break;
						case ZENLEREX.Win.Reporting.Basics.Cartography.Node.SizeType.Left:
						case ZENLEREX.Win.Reporting.Basics.Cartography.Node.SizeType.Right:
							Cursor = Cursors.SizeWE;
							break;
						case ZENLEREX.Win.Reporting.Basics.Cartography.Node.SizeType.LeftBotton:
						case ZENLEREX.Win.Reporting.Basics.Cartography.Node.SizeType.RightTop:
							Cursor = Cursors.SizeNESW;
							break;
						case ZENLEREX.Win.Reporting.Basics.Cartography.Node.SizeType.LeftTop:
						case ZENLEREX.Win.Reporting.Basics.Cartography.Node.SizeType.RightBotton:
							Cursor = Cursors.SizeNWSE;
							break;

					}
					return;
				}

				object ElementObj = _ElementList.ClosestElement(e.X,e.Y);
				if(ElementObj!=null)
				{
					if(((ZENLEREX.Win.Reporting.Basics.Cartography.BaseElement)ElementObj).IsMainFocus)
						this.Cursor=Cursors.SizeAll;
					else
						this.Cursor=Cursors.Hand;
					return;
				}

			}
			// Reached when a button is held without a drag, or when nothing is under the pointer.
			this.Cursor=_InsertObjectType==ElementList.Element.Finger?Cursors.Default:Cursors.Cross;

			base.OnMouseMove(e);
		}
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// A release that ends a drag or an insert snaps the dragged selection to the grid,
			// updates the section height and clears the target, and the base MouseUp is then not
			// raised.
			if(oSelectElement!=null)
			{
				// The pixel moves are already applied, and the GridSize overload gets the whole
				// offset since the press; a plain insert passes 0,0.
				_ElementList.MoveElement(iElementAlreadyMoveX,iElementAlreadyMoveY,GridSize);
				ChangeSectionEditHeight();
				oSelectElement=null;
				if(SectionEditMinimalHeightChanged!=null)SectionEditMinimalHeightChanged(this,e);
				return;
			}
			base.OnMouseUp(e);
		}
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs kevent)
		{
			// Lock blocks every key here, including the height event below.
			if(Lock==true)
				return;

			//移动
			if(kevent.KeyCode==Keys.Down)
			{
				// Each arrow key moves the selection by exactly one grid step.
				_ElementList.MoveElement(0,GridSize.Height);
				ChangeSectionEditHeight();
			}
			else if(kevent.KeyCode==Keys.Left)
			{
				_ElementList.MoveElement(-GridSize.Width,0);
				ChangeSectionEditHeight();
			}
			else if(kevent.KeyCode==Keys.Right)
			{
				_ElementList.MoveElement(GridSize.Width,0);
				ChangeSectionEditHeight();
				
			}
			else if(kevent.KeyCode==Keys.Up)
			{
				_ElementList.MoveElement(0,-GridSize.Height);
				ChangeSectionEditHeight();
			}
			// Raised for every key that passes the Lock check, arrow or not.
			if(SectionEditMinimalHeightChanged!=null)SectionEditMinimalHeightChanged(this,new EventArgs());
		}
		
		/// <summary>
		/// Returning true for every key also keeps Tab from moving focus away from the control.
		/// </summary>
		protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			// Specify that tab, escape, left-, right-, up-, and down- arrows represent input characters, 
			// not input navigation.
			return true;
		}

		/// <summary>
		/// Ctrl键是否按下
		/// </summary>
		public bool IsCtrlKey
		{
			get
			{
				return _IsCtrlKey;
			}
			set
			{
				_IsCtrlKey = value;
			}
		}
		#endregion
		
		#region 公开方法
		/// <summary>
		/// Lets the host change the selection, for example to mirror another region, and repaints.
		/// </summary>
		public void OnSelectElement(ElementList.ElementEventArgs eElementEventArgs)
		{
			_ElementList.SelectElement(eElementEventArgs);
			this.Invalidate();
		}
		
		public int GetSectionEditHeight()
		{
			return _ElementList.GetSectionEditHeight();
		}
		
		///<summary>
		/// Change Height Of Section
		///<para>保证节高度在合适的值( >= SectionEditMinimalHeight )。</para>
		///</summary>
		public void ChangeSectionEditHeight()
		{
			// Height only grows: list height 80 with control height 80 gives 81, while a control
			// 120 high stays 120.
			int tHeight=GetSectionEditHeight();
			if(this.Height<=tHeight)
				this.Height=tHeight+1;
			this.Invalidate();
		}
		
		#region 操作
		///<summary>
		/// 置于顶层
		/// <para>将选中元素移到集合的末尾。</para>
		///</summary>
		public void FrontOperation()
		{
			// Removing item i shifts later items left, so i-- revisits the same index and iCount--
			// stops before the moved items now at the end. [A*,B,C*] becomes [B,A*,C*], and
			// focused items keep their relative order.
			int iCount=_ElementList.Count;
			for (int i=0;i<iCount;i++)
			{
				BaseElement tEle=(BaseElement)_ElementList[i];
				if(tEle.IsFocus)
				{
					object tObj=_ElementList[i];
					_ElementList._List.Remove(tObj);
					_ElementList._List.Add(tObj);
					i--;
					iCount--;
				}
			}
			this.Invalidate();
		}
		///<summary>
		/// 置于底层
		/// <para>将选中元素移到集合的最前。</para>
		///</summary>
		public void BachOperation()
		{
			// An item moved from i to the front shifts items 0..i-1 right by one, so index i+1
			// still holds the next unvisited item. [A,B*,C*] becomes [C,B,A].
			int iCount=_ElementList.Count;
			for (int i=0;i<iCount;i++)
			{
				BaseElement tEle=(BaseElement)_ElementList[i];
				if(tEle.IsFocus)
				{
					object tObj=_ElementList[i];
					_ElementList._List.Remove(tObj);
					_ElementList._List.Insert(0,tObj);
				}
			}
			this.Invalidate();
		}
		#endregion
		#endregion

		#region 元素操作
		/// <summary>
		/// Cut, copy and delete are enabled if any element is focused. Paste depends on
		/// ElementList.CopyElementList, which is shared through the type rather than this instance.
		/// </summary>
		private void cmEditObj_Popup(object sender, System.EventArgs e)
		{
			mCutElement.Enabled=false;
			mCopyElement.Enabled=false;
			mDeleteElement.Enabled=false;
			mPlasterElement.Enabled=false;

			int count=_ElementList.Count;
			for (int i=0;i<count;i++)
			{
				if(((ZENLEREX.Win.Reporting.Basics.Cartography.BaseElement)_ElementList[i]).IsFocus==true)
				{
					mCutElement.Enabled=true;
					mCopyElement.Enabled=true;
					mDeleteElement.Enabled=true;
					break;
				}
			}
			if(ElementList.CopyElementList!=null)
				mPlasterElement.Enabled=true;
		}

		/// <summary>
		/// For cut, copy, paste and delete the control changes nothing in the list itself; handlers
		/// do the work, and afterwards only the height is rechecked for cut and delete.
		/// </summary>
		private void mEditObjItem_Click(object sender, System.EventArgs e)
		{
			if(sender.Equals(mCutElement))
			{
				if(CutElementEvent!=null)CutElementEvent(this,e);
				ChangeSectionEditHeight();
				if(SectionEditMinimalHeightChanged!=null)SectionEditMinimalHeightChanged(this,e);
			}
			if(sender.Equals(mCopyElement))
			{
				if(CopyElementEvent!=null)CopyElementEvent(this,e);
			}
			else if(sender.Equals(mPlasterElement))
			{
				if(PlasterElementEvent!=null)PlasterElementEvent(this,e);
			}
			else if(sender.Equals(mDeleteElement))
			{
				if(DeleteElementEvent!=null)DeleteElementEvent(this,e);
				ChangeSectionEditHeight();
				if(SectionEditMinimalHeightChanged!=null)SectionEditMinimalHeightChanged(this,e);
			}
			else if(sender.Equals(mAllSelect))
			{
				// Select-all is the one menu action applied directly to the list before the event
				// is raised.
				_ElementList.SelectAllElement();
				this.Invalidate();
				if(SelectAllElementEvent!=null)SelectAllElementEvent(this,e);
			}
		}

		private void _ElementList_SelectElementEvent(object sender, ElementList.ElementEventArgs e)
		{
			// Re-raised with this control as sender, while AddElementEvent below passes the list's
			// original sender.
			if(SelectElementEvent!=null)SelectElementEvent(this,e);
		}

		private void _ElementList_AddElementEvent(object sender, System.EventArgs e)
		{
			if(AddElementEvent!=null)AddElementEvent(sender,e);
		}

		#endregion

		#region 锁定元素移动操作
		/// <summary>
		/// Read by OnPaint, the drag in OnMouseMove and OnKeyDown; presses still insert and select
		/// while locked.
		/// </summary>
		private bool _Lock=false;

		/// <summary>
		/// 锁定元素
		/// </summary>
		public bool Lock
		{
			set
			{
				this._Lock=value;
			}
			get
			{
				return _Lock;
			}
		}
		#endregion

		public SectionEditRegion()
		{
//			设置样式位，使控件在调整大小时使控件重绘
			SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw,true);

			InitializeComponent();
			// Must exist before any paint or input reaches the control, because no handler checks
			// it for null.
			_ElementList=new ElementList();
			_ElementList.SelectElementEvent+=new ElementList.ElementEventHandler(_ElementList_SelectElementEvent);
			_ElementList.AddElementEvent+=new System.EventHandler(_ElementList_AddElementEvent);
		}
	}
}
