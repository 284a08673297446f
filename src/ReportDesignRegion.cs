/*
 * Builds a report design surface from a horizontal ruler, a corner title box, and a gray clipping
 * panel that holds a vertical ruler and the sections1 editing area, plus two scroll bars.
 * Scrolling does not use AutoScroll. Each scroll bar value is negated and applied as a Top or Left
 * offset to the oversized children, keeping a 24-pixel gutter for the rulers. Report state lives
 * in sections1: the public properties and methods forward to it, and its add, delete and selection
 * events are raised again to this control's subscribers. A context menu on the corner title opens
 * the template attribute dialog and switches grouping on or off.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace ZENLEREX.Win.Reporting.Basics
{
	/// <summary>
	/// 报表设计区域
	/// </summary>
	public class ReportDesignRegion : System.Windows.Forms.UserControl
	{
		#region 字段

		private System.ComponentModel.Container components = null;
		private Sections sections1;
		private System.Windows.Forms.Splitter splWidth;
		/// <summary>
		/// Clips its 2000-pixel children, which are moved by negative offsets from the scroll bars.
		/// </summary>
		private System.Windows.Forms.Panel panScroll;
		private System.Windows.Forms.VScrollBar vScVertical;
		private System.Windows.Forms.HScrollBar hScHorizontal;
		private RulerVerticals rulerVerticals1;
		private Ruler ruler1;
		/// <summary>
		/// Hosts panWidth, docked left, and the splitter at x=724, so dragging the splitter resizes
		/// panWidth, which then drives the width of sections1.
		/// </summary>
		private System.Windows.Forms.Panel panMaxWidth;
		private System.Windows.Forms.Panel panWidth;
		private SectionTitle sectionsTitle1;

		private System.Windows.Forms.MenuItem mAttribute;
		private System.Windows.Forms.MenuItem mSeparator;
		private System.Windows.Forms.ContextMenu rtMenu;

		private System.Windows.Forms.MenuItem mInsertGroup;
		private System.Windows.Forms.MenuItem mDeleteGroup;
		/// <summary>
		/// 新增元素时产生
		/// </summary>
		[Description("新增元素时产生"), Category("新增")]
		public event EventHandler AddElementEvent;
		/// <summary>
		/// 选定元素改变时产生
		/// </summary>
		[Description("选定元素改变时产生"), Category("新增")]
		public event Sections.SelectElementChangedEventHandler SelectElementChanged;

		/// <summary>
		/// 删除元素时产生
		/// </summary>
		[Description("删除元素时产生"), Category("新增")]
		public event EventHandler DeleteElementEvent;

		#endregion

		public ReportDesignRegion()
		{
			InitializeComponent();
			this.Refresh();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码
		private void InitializeComponent()
		{
			this.panScroll = new System.Windows.Forms.Panel();
			this.rulerVerticals1 = new ZENLEREX.Win.Reporting.Basics.RulerVerticals();
			this.sections1 = new ZENLEREX.Win.Reporting.Basics.Sections();
			this.panMaxWidth = new System.Windows.Forms.Panel();
			this.splWidth = new System.Windows.Forms.Splitter();
			this.panWidth = new System.Windows.Forms.Panel();
			this.vScVertical = new System.Windows.Forms.VScrollBar();
			this.hScHorizontal = new System.Windows.Forms.HScrollBar();
			this.sectionsTitle1 = new ZENLEREX.Win.Reporting.Basics.SectionTitle();
			this.rtMenu = new System.Windows.Forms.ContextMenu();
			this.mAttribute = new System.Windows.Forms.MenuItem();
			this.mSeparator = new System.Windows.Forms.MenuItem();
			this.mInsertGroup = new System.Windows.Forms.MenuItem();
			this.mDeleteGroup = new System.Windows.Forms.MenuItem();
			this.ruler1 = new ZENLEREX.Win.Reporting.Basics.Ruler();
			this.panScroll.SuspendLayout();
			this.panMaxWidth.SuspendLayout();
			this.SuspendLayout();
			// 
			// panScroll
			// 
			this.panScroll.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panScroll.BackColor = System.Drawing.Color.Gray;
			this.panScroll.Controls.Add(this.rulerVerticals1);
			this.panScroll.Controls.Add(this.sections1);
			this.panScroll.Controls.Add(this.panMaxWidth);
			this.panScroll.Location = new System.Drawing.Point(0, 24);
			this.panScroll.Name = "panScroll";
			this.panScroll.Size = new System.Drawing.Size(598, 270);
			this.panScroll.TabIndex = 0;
			// 
			// rulerVerticals1
			// 
			this.rulerVerticals1.BackColor = System.Drawing.Color.Gray;
			this.rulerVerticals1.Location = new System.Drawing.Point(0, 0);
			this.rulerVerticals1.Name = "rulerVerticals1";
			this.rulerVerticals1.Size = new System.Drawing.Size(24, 2000);
			this.rulerVerticals1.TabIndex = 2;
			this.rulerVerticals1.TabStop = false;
			// 
			// sections1
			// 
			this.sections1.BackColor = System.Drawing.Color.Gray;
			this.sections1.dsDataSource = null;
			this.sections1.GroupingPrint = false;
			this.sections1.IsCtrlKey = false;
			this.sections1.Location = new System.Drawing.Point(24, 0);
			this.sections1.Lock = false;
			this.sections1.Name = "sections1";
			this.sections1.Size = new System.Drawing.Size(700, 2000);
			this.sections1.TabIndex = 1;
			this.sections1.TabStop = false;
			this.sections1.AddElementEvent += new System.EventHandler(this.sections1_AddElementEvent);
			this.sections1.DeleteElementEvent += new System.EventHandler(this.sections1_DeleteElementEvent);
			this.sections1.SelectElementChanged += new ZENLEREX.Win.Reporting.Basics.Sections.SelectElementChangedEventHandler(this.sections1_SelectElementChanged);
			this.sections1.GroupingPrintAttributeChanged += new System.EventHandler(this.sections1_GroupingPrintAttributeChanged);
			this.sections1.SectionResize += new System.EventHandler(this.sections1_SectionResize);
			// 
			// panMaxWidth
			// 
			this.panMaxWidth.BackColor = System.Drawing.Color.Gray;
			this.panMaxWidth.Controls.Add(this.splWidth);
			this.panMaxWidth.Controls.Add(this.panWidth);
			this.panMaxWidth.Location = new System.Drawing.Point(0, 0);
			this.panMaxWidth.Name = "panMaxWidth";
			this.panMaxWidth.Size = new System.Drawing.Size(2000, 700);
			this.panMaxWidth.TabIndex = 0;
			// 
			// splWidth
			// 
			this.splWidth.BackColor = System.Drawing.Color.Gray;
			this.splWidth.Location = new System.Drawing.Point(724, 0);
			this.splWidth.Name = "splWidth";
			this.splWidth.Size = new System.Drawing.Size(4, 700);
			this.splWidth.TabIndex = 1;
			this.splWidth.TabStop = false;
			this.splWidth.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splWidth_SplitterMoved);
			// 
			// panWidth
			// 
			this.panWidth.Dock = System.Windows.Forms.DockStyle.Left;
			this.panWidth.Location = new System.Drawing.Point(0, 0);
			this.panWidth.Name = "panWidth";
			this.panWidth.Size = new System.Drawing.Size(724, 700);
			this.panWidth.TabIndex = 0;
			// 
			// vScVertical
			// 
			this.vScVertical.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vScVertical.LargeChange = 20;
			this.vScVertical.Location = new System.Drawing.Point(598, 24);
			this.vScVertical.Maximum = 2000;
			this.vScVertical.Name = "vScVertical";
			this.vScVertical.Size = new System.Drawing.Size(18, 272);
			this.vScVertical.SmallChange = 20;
			this.vScVertical.TabIndex = 4;
			this.vScVertical.ValueChanged += new System.EventHandler(this.vScVertical_ValueChanged);
			// 
			// hScHorizontal
			// 
			this.hScHorizontal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.hScHorizontal.LargeChange = 20;
			this.hScHorizontal.Location = new System.Drawing.Point(0, 294);
			this.hScHorizontal.Maximum = 2000;
			this.hScHorizontal.Name = "hScHorizontal";
			this.hScHorizontal.Size = new System.Drawing.Size(598, 18);
			this.hScHorizontal.SmallChange = 20;
			this.hScHorizontal.TabIndex = 5;
			this.hScHorizontal.ValueChanged += new System.EventHandler(this.hScHorizontal_ValueChanged);
			// 
			// sectionsTitle1
			// 
			this.sectionsTitle1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.sectionsTitle1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(125)), ((System.Byte)(147)), ((System.Byte)(175)));
			this.sectionsTitle1.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedInner;
			this.sectionsTitle1.ContextMenu = this.rtMenu;
			this.sectionsTitle1.FocusColor = true;
			this.sectionsTitle1.Location = new System.Drawing.Point(0, 0);
			this.sectionsTitle1.Name = "sectionsTitle1";
			this.sectionsTitle1.Size = new System.Drawing.Size(24, 24);
			this.sectionsTitle1.TabIndex = 6;
			this.sectionsTitle1.TabStop = false;
			this.sectionsTitle1.TitlelabelX = 0F;
			this.sectionsTitle1.TitlelabelY = 3F;
			// 
			// rtMenu
			// 
			this.rtMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mAttribute,
																					this.mSeparator,
																					this.mInsertGroup,
																					this.mDeleteGroup});
			this.rtMenu.Popup += new System.EventHandler(this.rtMenu_Popup);
			// 
			// mAttribute
			// 
			this.mAttribute.Index = 0;
			this.mAttribute.Text = "属性";
			this.mAttribute.Click += new System.EventHandler(this.rtMenu_Click);
			// 
			// mSeparator
			// 
			this.mSeparator.Index = 1;
			this.mSeparator.Text = "-";
			// 
			// mInsertGroup
			// 
			this.mInsertGroup.Index = 2;
			this.mInsertGroup.Text = "插入组页眉/组页脚";
			this.mInsertGroup.Click += new System.EventHandler(this.rtMenu_Click);
			// 
			// mDeleteGroup
			// 
			this.mDeleteGroup.Index = 3;
			this.mDeleteGroup.Text = "删除组页眉/组页脚";
			this.mDeleteGroup.Click += new System.EventHandler(this.rtMenu_Click);
			// 
			// ruler1
			// 
			this.ruler1.BackColor = System.Drawing.Color.White;
			this.ruler1.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
			this.ruler1.Location = new System.Drawing.Point(24, 0);
			this.ruler1.Name = "ruler1";
			this.ruler1.RType = ZENLEREX.Win.Reporting.Basics.Ruler.RulerType.Horizontal;
			this.ruler1.Size = new System.Drawing.Size(3000, 24);
			this.ruler1.TabIndex = 7;
			this.ruler1.TabStop = false;
			// 
			// ReportDesignRegion
			// 
			this.Controls.Add(this.sectionsTitle1);
			this.Controls.Add(this.hScHorizontal);
			this.Controls.Add(this.vScVertical);
			this.Controls.Add(this.panScroll);
			this.Controls.Add(this.ruler1);
			this.Name = "ReportDesignRegion";
			this.Size = new System.Drawing.Size(616, 312);
			this.Load += new System.EventHandler(this.ReportDesignRegion_Load);
			this.panScroll.ResumeLayout(false);
			this.panMaxWidth.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public bool IsCtrlKey
		{
			get{return sections1.IsCtrlKey;}
			set{sections1.IsCtrlKey=value;}
		}

		/// <summary>
		/// 锁定
		/// </summary>
		public bool Lock
		{
			get{return sections1.Lock;}
			set{sections1.Lock=value;}
		}

		/// <summary>
		/// 数据来源
		/// </summary>
        [Browsable(false), Description("数据来源"), Category("数据")]
		public DataSet dsDataSource
		{
			get{return sections1.dsDataSource;}
			set{sections1.dsDataSource=value;}
		}

		/// <summary>
		/// 拖动分隔条,调整纸张宽度
		/// </summary>
		private void splWidth_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// The 24 pixels are the vertical ruler's width. With the initial panWidth of 724,
			// sections1 (at x=24) becomes 700 wide, so its right edge meets the splitter.
			sections1.Width=panWidth.Width-24;
		}
		/// <summary>
		/// 滚动条移动时,移动报表内容
		/// </summary>
		private void vScVertical_ValueChanged(object sender, System.EventArgs e)
		{
			// For a value of 100, t is -100. sections1 and the vertical ruler move up together so
			// the ruler marks stay level with the sections. The Maximum of 2000 matches their
			// 2000-pixel height.
			int t=vScVertical.Value*(-1);
			sections1.Top=t;
			rulerVerticals1.Top=t;
			this.Refresh();
		}
		/// <summary>
		/// 滚动条水平移动时,移动报表
		/// </summary>
		private void hScHorizontal_ValueChanged(object sender, System.EventArgs e)
		{
			// For a value of 100, sections1 and ruler1 go to x=-76 and panMaxWidth to x=-100. The
			// vertical ruler is not moved, so it stays in view. sections1.Top is kept so the
			// vertical scroll offset is not lost.
			int t=hScHorizontal.Value*(-1);
			sections1.Location=new Point(t+24,sections1.Top);
			panMaxWidth.Left=t;
			ruler1.Left=t+24;
			this.Refresh();
		}
		/// <summary>
		/// 改变节点容器时,改变节点标尺
		/// </summary>
		private void sections1_SectionResize(object sender, System.EventArgs e)
		{
			// Throws if sender is not a Section. Only the names section1 to section8 map to ruler
			// bands 1 to 8; any other name changes nothing.
			Section s=(Section)sender;
			switch(s.Name)
			{
				case "section1":
					rulerVerticals1.RulerVerticalSize(1,s.Height);
					break;
				case "section2":
					rulerVerticals1.RulerVerticalSize(2,s.Height);
					break;
				case "section3":
					rulerVerticals1.RulerVerticalSize(3,s.Height);
					break;
				case "section4":
					rulerVerticals1.RulerVerticalSize(4,s.Height);
					break;
				case "section5":
					rulerVerticals1.RulerVerticalSize(5,s.Height);
					break;
				case "section6":
					rulerVerticals1.RulerVerticalSize(6,s.Height);
					break;
				case "section7":
					rulerVerticals1.RulerVerticalSize(7,s.Height);
					break;
				case "section8":
					rulerVerticals1.RulerVerticalSize(8,s.Height);
					break;
			}
		}
		private void ReportDesignRegion_Load(object sender, System.EventArgs e)
		{
			// The Extension is not kept in a field. Rectangles from its mouse-up event go to
			// sections1.ExtensionSelectElement.
			Extension extension=new Extension(sections1,null);
			extension.ExtensionMouseUpEvent+=new ZENLEREX.Win.Reporting.Basics.Extension.ExtensionMouseEventHandler(_Extension_ExtensionMouseUpEvent);
		}

		private void _Extension_ExtensionMouseUpEvent(object sender, Rectangle e)
		{
			sections1.ExtensionSelectElement(e);
		}

		/// <summary>
		/// 新增元素操作
		/// </summary>
		private void sections1_AddElementEvent(object sender, System.EventArgs e)
		{
			// Passes on the sender from sections1, while the delete handler below sends this
			// control as sender.
			if(AddElementEvent!=null)
				AddElementEvent(sender,e);
		}

		/// <summary>
		/// 选择元素改变操作
		/// </summary>
		private void sections1_SelectElementChanged(ArrayList sender)
		{
			if(SelectElementChanged!=null)
				SelectElementChanged(sender);
		}

		/// <summary>
		/// 删除元素操作
		/// </summary>
		private void sections1_DeleteElementEvent(object sender, System.EventArgs e)
		{
			if(DeleteElementEvent!=null)
				DeleteElementEvent(this,e);
		}

		/// <summary>
		/// 右键菜单
		/// </summary>
		private void rtMenu_Click(object sender, System.EventArgs e)
		{
			// The three menu items share this handler, and the clicked item is found by comparing
			// sender.
			if(sender.Equals(this.mAttribute))//属性
			{
				AttributeDialog attributeDialog=new AttributeDialog();
                // The dataset is copied first because the DetailsDataSource getter builds its
                // table-name dropdown from it when the dialog reads the property.
                sections1.ReportTemplateAttribute.dsDataSource = dsDataSource;
				attributeDialog.SelectedObject=sections1.ReportTemplateAttribute;
				attributeDialog.Text="模板属性";
				attributeDialog.ShowDialog();
			}
			else if(sender.Equals(this.mInsertGroup))//插入组页眉/组页脚
			{
				sections1.GroupingPrint=true;
			}
			else if(sender.Equals(this.mDeleteGroup))//删除组页眉/组页脚
			{
				sections1.GroupingPrint=false;
			}
		}

		/// <summary>
		/// 右键菜单的可用控制
		/// </summary>
		private void rtMenu_Popup(object sender, System.EventArgs e)
		{
			// Only one of insert and delete is enabled, matching the current grouping state.
			if(sections1.GroupingPrint)
			{
				mInsertGroup.Enabled=false;
				mDeleteGroup.Enabled=true;
			}
			else
			{
				mInsertGroup.Enabled=true;
				mDeleteGroup.Enabled=false;
			}
		}
		/// <summary>
		/// 分组打印
		/// </summary>
		private void sections1_GroupingPrintAttributeChanged(object sender, System.EventArgs e)
		{
			// The sender must be the boxed new flag, as in ReportTemplateAttribute.GroupingPrint,
			// or this cast throws.
			rulerVerticals1.GroupCommand((bool)sender);
		}

		#region 公共方法
		/// <summary>
		/// 按element_name寻找报表元素,返回2种类型对象,
		/// 一种是ControlText控件，
		/// 一种是ElementList.Element;
		/// </summary>
		public object SelectElement(string sElementName)
		{
			// Like the methods below, this only forwards to sections1.
			return sections1.SelectElement(sElementName);
		}
		/// <summary>
		/// 返回报表里的所有元素
		/// </summary>
		public System.Collections.ArrayList SelectAllElement()
		{
			return sections1.SelectAllElement();
		}

		/// <summary>
		/// 返回报表模板
		/// </summary>
		public DataSet ExportReportTemplate()
		{
			return sections1.ExportReportTemplate();
		}

		/// <summary>
		/// 输入报表模板
		/// </summary>
		/// <param name="dsTemplate"></param>
		/// <param name="bNew">1，新报表模板，2已有模板</param>
		public void InputReportTemplate(DataSet dsTemplate,bool bNew)
		{
			sections1.InputReportTemplate(dsTemplate,bNew);
		}
		/// <summary>
		/// 前置操作
		/// </summary>
		public void FrontOperation()
		{
			sections1.FrontOperation();
		}
		/// <summary>
		/// 后置操作
		/// </summary>
		public void BachOperation()
		{
			sections1.BachOperation();
		}

		/// <summary>
		/// 等同操作:0为上对齐,1为下对齐,2为左对齐,3为右对齐,4为相同高度,5为相同宽度,6为相同尺寸
		/// </summary>
		/// <param name="iType"></param>
		public void EqualOperation(int iType)
		{
			// iType selects the edge or size to equalize, numbered as in Sections.EqualOperation.
			sections1.EqualOperation(iType);
		}
		/// <summary>
		/// 改变新增对象的类型
		/// </summary>
		public void ChangedInsertObjectType(ElementList.Element eInsertObjectType)
		{
			sections1.ChangedInsertObjectType(eInsertObjectType);
		}
		#endregion

	}
}
