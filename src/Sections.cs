/*
 * A report layout designer that stacks eight report bands (Section controls), each followed by a
 * 2-pixel splitter, all docked to the top. The control relays the bands' mouse, selection, add,
 * delete, cut and copy events as its own events, with mouse Y shifted into its own coordinates. It
 * pushes shared state (Ctrl key, data source, lock, insert tool) down to every band. Each
 * cross-band loop walks Controls in the order they were added, so section8 is visited first and
 * section1 last. Only controls whose exact runtime type is Section are included; subclasses are
 * skipped. The two group bands, section3 and section6, start hidden and change visibility only
 * when the template attribute raises GroupingPrintAttributeChanged.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using ZENLEREX.Win.Reporting.Basics.Cartography;

namespace ZENLEREX.Win.Reporting.Basics
{
	/// <summary>
	/// Sections 的摘要说明。
	/// </summary>
	public class Sections : System.Windows.Forms.UserControl
	{
		#region privates===============================
		/// <summary>
		/// Created with the field initializer so the constructor can subscribe to it straight after
		/// InitializeComponent.
		/// </summary>
		private ReportTemplateAttribute _ReportTemplateAttribute=new ReportTemplateAttribute();
		#endregion
		#region Events===============================
		/// <summary>
		/// Section,Resize事件
		/// </summary>
		[Description("Section,Resize事件"),Category("新增")]
		public event System.EventHandler SectionResize;

		/// <summary>
		/// Receives the list of every focused element across all bands, built in
		/// section_SelectElementEvent, rather than a sender object.
		/// </summary>
		public delegate void SelectElementChangedEventHandler(ArrayList sender);
		/// <summary>
		/// 新增元素时产生
		/// </summary>
		[Category("新增"),Description("新增元素时产生")]
		public event System.EventHandler AddElementEvent;
		/// <summary>
		/// 选定元素改变时产生
		/// </summary>
		[Description("选定元素改变时产生"),Category("新增")]
		public event SelectElementChangedEventHandler SelectElementChanged;
		/// <summary>
		/// 删除元素时产生
		/// </summary>
		[Description("删除元素时产生"),Category("新增")]
		public event System.EventHandler DeleteElementEvent;
		/// <summary>
		/// GroupingPrint属性改变时产生
		/// </summary>
		[Description("GroupingPrint属性改变时产生"),Category("新增")]
		public event System.EventHandler GroupingPrintAttributeChanged;
		#endregion
		private System.Windows.Forms.Splitter splitter1;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Splitter splitter3;
		private System.Windows.Forms.Splitter splitter4;
		private System.Windows.Forms.Splitter splitter5;
		private System.Windows.Forms.Splitter splitter6;
		private System.Windows.Forms.Splitter splitter7;
		private System.Windows.Forms.Splitter splitter8;
		/// <summary>
		/// Stays null unless components are added to it; Dispose checks for that before disposing
		/// it.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public Section section1;
		private Section section2;
		private Section section3;
		private Section section4;
		private Section section5;
		private Section section6;
		private Section section7;
		private Section section8;
		#region privates===============================
		private bool _IsCtrlKey=false;
		private bool _Lock=false;
		#endregion

		public Sections()
		{
			// 该调用是 Windows.Forms 设计器所必需的。
			InitializeComponent();
			// Without this subscription, changing GroupingPrint on the initial attribute would not
			// show or hide the group bands.
			_ReportTemplateAttribute.GroupingPrintAttributeChanged+=new System.EventHandler(_ReportTemplateAttribute_GroupingPrintAttributeChanged);
		}

		/// <summary>
		/// 清理所有正在使用的资源。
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

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.section1 = new ZENLEREX.Win.Reporting.Basics.Section();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.section2 = new ZENLEREX.Win.Reporting.Basics.Section();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.section3 = new ZENLEREX.Win.Reporting.Basics.Section();
            this.splitter4 = new System.Windows.Forms.Splitter();
            this.section4 = new ZENLEREX.Win.Reporting.Basics.Section();
            this.splitter5 = new System.Windows.Forms.Splitter();
            this.section5 = new ZENLEREX.Win.Reporting.Basics.Section();
            this.splitter6 = new System.Windows.Forms.Splitter();
            this.section6 = new ZENLEREX.Win.Reporting.Basics.Section();
            this.splitter7 = new System.Windows.Forms.Splitter();
            this.section7 = new ZENLEREX.Win.Reporting.Basics.Section();
            this.splitter8 = new System.Windows.Forms.Splitter();
            this.section8 = new ZENLEREX.Win.Reporting.Basics.Section();
            this.SuspendLayout();
            // 
            // section1
            // 
            this.section1.BackColor = System.Drawing.Color.White;
            this.section1.Dock = System.Windows.Forms.DockStyle.Top;
            this.section1.dsDataSource = null;
            this.section1.Employ = true;
            this.section1.InsertObjectType = ZENLEREX.Win.Reporting.Basics.ElementList.Element.Finger;
            this.section1.IsCtrlKey = false;
            this.section1.Location = new System.Drawing.Point(0, 0);
            this.section1.Lock = false;
            this.section1.Name = "section1";
            this.section1.Size = new System.Drawing.Size(288, 50);
            this.section1.TabIndex = 0;
            this.section1.TabStop = false;
            this.section1.Type = ZENLEREX.Win.Reporting.Basics.Section.SectionType.ReportPageHeader;
            this.section1.CopyElementEvent += new System.EventHandler(this.section_CopyElementEvent);
            this.section1.AddElementEvent += new System.EventHandler(this.section_AddElementEvent);
            this.section1.InsertObjectTypeChanged += new System.EventHandler(this.section_InsertObjectTypeChanged);
            this.section1.DeleteElementEvent += new System.EventHandler(this.section_DeleteElementEvent);
            this.section1.SectionMinimalHeightChanged += new System.EventHandler(this.section_SectionMinimalHeightChanged);
            this.section1.CutElementEvent += new System.EventHandler(this.section_CutElementEvent);
            this.section1.SelectElementEvent += new ZENLEREX.Win.Reporting.Basics.ElementList.ElementEventHandler(this.section_SelectElementEvent);
            this.section1.SelectAllElementEvent += new System.EventHandler(this.section_SelectAllElementEvent);
            this.section1.Resize += new System.EventHandler(this.section_Resize);
            this.section1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.section_MouseDown);
            this.section1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.section_MouseMove);
            this.section1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.section_MouseUp);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.Control;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 50);
            this.splitter1.MinExtra = 20;
            this.splitter1.MinSize = 20;
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(288, 2);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // section2
            // 
            this.section2.BackColor = System.Drawing.Color.White;
            this.section2.Dock = System.Windows.Forms.DockStyle.Top;
            this.section2.dsDataSource = null;
            this.section2.Employ = true;
            this.section2.InsertObjectType = ZENLEREX.Win.Reporting.Basics.ElementList.Element.Finger;
            this.section2.IsCtrlKey = false;
            this.section2.Location = new System.Drawing.Point(0, 52);
            this.section2.Lock = false;
            this.section2.Name = "section2";
            this.section2.Size = new System.Drawing.Size(288, 50);
            this.section2.TabIndex = 2;
            this.section2.TabStop = false;
            this.section2.Type = ZENLEREX.Win.Reporting.Basics.Section.SectionType.PageHeader;
            this.section2.CopyElementEvent += new System.EventHandler(this.section_CopyElementEvent);
            this.section2.AddElementEvent += new System.EventHandler(this.section_AddElementEvent);
            this.section2.InsertObjectTypeChanged += new System.EventHandler(this.section_InsertObjectTypeChanged);
            this.section2.DeleteElementEvent += new System.EventHandler(this.section_DeleteElementEvent);
            this.section2.SectionMinimalHeightChanged += new System.EventHandler(this.section_SectionMinimalHeightChanged);
            this.section2.CutElementEvent += new System.EventHandler(this.section_CutElementEvent);
            this.section2.SelectElementEvent += new ZENLEREX.Win.Reporting.Basics.ElementList.ElementEventHandler(this.section_SelectElementEvent);
            this.section2.SelectAllElementEvent += new System.EventHandler(this.section_SelectAllElementEvent);
            this.section2.Resize += new System.EventHandler(this.section_Resize);
            this.section2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.section_MouseDown);
            this.section2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.section_MouseMove);
            this.section2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.section_MouseUp);
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.SystemColors.Control;
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 102);
            this.splitter2.MinExtra = 20;
            this.splitter2.MinSize = 20;
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(288, 2);
            this.splitter2.TabIndex = 3;
            this.splitter2.TabStop = false;
            // 
            // splitter3
            // 
            this.splitter3.BackColor = System.Drawing.SystemColors.Control;
            this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter3.Location = new System.Drawing.Point(0, 154);
            this.splitter3.MinExtra = 20;
            this.splitter3.MinSize = 20;
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(288, 2);
            this.splitter3.TabIndex = 5;
            this.splitter3.TabStop = false;
            this.splitter3.Visible = false;
            // 
            // section3
            // 
            this.section3.BackColor = System.Drawing.Color.White;
            this.section3.Dock = System.Windows.Forms.DockStyle.Top;
            this.section3.dsDataSource = null;
            this.section3.Employ = false;
            this.section3.InsertObjectType = ZENLEREX.Win.Reporting.Basics.ElementList.Element.Finger;
            this.section3.IsCtrlKey = false;
            this.section3.Location = new System.Drawing.Point(0, 104);
            this.section3.Lock = false;
            this.section3.Name = "section3";
            this.section3.Size = new System.Drawing.Size(288, 50);
            this.section3.TabIndex = 4;
            this.section3.TabStop = false;
            this.section3.Type = ZENLEREX.Win.Reporting.Basics.Section.SectionType.GroupPageHeader;
            this.section3.Visible = false;
            this.section3.CopyElementEvent += new System.EventHandler(this.section_CopyElementEvent);
            this.section3.AddElementEvent += new System.EventHandler(this.section_AddElementEvent);
            this.section3.InsertObjectTypeChanged += new System.EventHandler(this.section_InsertObjectTypeChanged);
            this.section3.DeleteElementEvent += new System.EventHandler(this.section_DeleteElementEvent);
            this.section3.SectionMinimalHeightChanged += new System.EventHandler(this.section_SectionMinimalHeightChanged);
            this.section3.CutElementEvent += new System.EventHandler(this.section_CutElementEvent);
            this.section3.SelectElementEvent += new ZENLEREX.Win.Reporting.Basics.ElementList.ElementEventHandler(this.section_SelectElementEvent);
            this.section3.SelectAllElementEvent += new System.EventHandler(this.section_SelectAllElementEvent);
            this.section3.Resize += new System.EventHandler(this.section_Resize);
            this.section3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.section_MouseDown);
            this.section3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.section_MouseMove);
            this.section3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.section_MouseUp);
            // 
            // splitter4
            // 
            this.splitter4.BackColor = System.Drawing.SystemColors.Control;
            this.splitter4.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter4.Location = new System.Drawing.Point(0, 206);
            this.splitter4.MinExtra = 20;
            this.splitter4.MinSize = 20;
            this.splitter4.Name = "splitter4";
            this.splitter4.Size = new System.Drawing.Size(288, 2);
            this.splitter4.TabIndex = 7;
            this.splitter4.TabStop = false;
            // 
            // section4
            // 
            this.section4.BackColor = System.Drawing.Color.White;
            this.section4.Dock = System.Windows.Forms.DockStyle.Top;
            this.section4.dsDataSource = null;
            this.section4.Employ = true;
            this.section4.InsertObjectType = ZENLEREX.Win.Reporting.Basics.ElementList.Element.Finger;
            this.section4.IsCtrlKey = false;
            this.section4.Location = new System.Drawing.Point(0, 156);
            this.section4.Lock = false;
            this.section4.Name = "section4";
            this.section4.Size = new System.Drawing.Size(288, 50);
            this.section4.TabIndex = 6;
            this.section4.TabStop = false;
            this.section4.Type = ZENLEREX.Win.Reporting.Basics.Section.SectionType.Details;
            this.section4.CopyElementEvent += new System.EventHandler(this.section_CopyElementEvent);
            this.section4.AddElementEvent += new System.EventHandler(this.section_AddElementEvent);
            this.section4.InsertObjectTypeChanged += new System.EventHandler(this.section_InsertObjectTypeChanged);
            this.section4.DeleteElementEvent += new System.EventHandler(this.section_DeleteElementEvent);
            this.section4.SectionMinimalHeightChanged += new System.EventHandler(this.section_SectionMinimalHeightChanged);
            this.section4.CutElementEvent += new System.EventHandler(this.section_CutElementEvent);
            this.section4.SelectElementEvent += new ZENLEREX.Win.Reporting.Basics.ElementList.ElementEventHandler(this.section_SelectElementEvent);
            this.section4.SelectAllElementEvent += new System.EventHandler(this.section_SelectAllElementEvent);
            this.section4.Resize += new System.EventHandler(this.section_Resize);
            this.section4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.section_MouseDown);
            this.section4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.section_MouseMove);
            this.section4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.section_MouseUp);
            // 
            // splitter5
            // 
            this.splitter5.BackColor = System.Drawing.SystemColors.Control;
            this.splitter5.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter5.Location = new System.Drawing.Point(0, 258);
            this.splitter5.MinExtra = 20;
            this.splitter5.MinSize = 20;
            this.splitter5.Name = "splitter5";
            this.splitter5.Size = new System.Drawing.Size(288, 2);
            this.splitter5.TabIndex = 9;
            this.splitter5.TabStop = false;
            // 
            // section5
            // 
            this.section5.BackColor = System.Drawing.Color.White;
            this.section5.Dock = System.Windows.Forms.DockStyle.Top;
            this.section5.dsDataSource = null;
            this.section5.Employ = true;
            this.section5.InsertObjectType = ZENLEREX.Win.Reporting.Basics.ElementList.Element.Finger;
            this.section5.IsCtrlKey = false;
            this.section5.Location = new System.Drawing.Point(0, 208);
            this.section5.Lock = false;
            this.section5.Name = "section5";
            this.section5.Size = new System.Drawing.Size(288, 50);
            this.section5.TabIndex = 8;
            this.section5.TabStop = false;
            this.section5.Type = ZENLEREX.Win.Reporting.Basics.Section.SectionType.DetailsPageFooter;
            this.section5.CopyElementEvent += new System.EventHandler(this.section_CopyElementEvent);
            this.section5.AddElementEvent += new System.EventHandler(this.section_AddElementEvent);
            this.section5.InsertObjectTypeChanged += new System.EventHandler(this.section_InsertObjectTypeChanged);
            this.section5.DeleteElementEvent += new System.EventHandler(this.section_DeleteElementEvent);
            this.section5.SectionMinimalHeightChanged += new System.EventHandler(this.section_SectionMinimalHeightChanged);
            this.section5.CutElementEvent += new System.EventHandler(this.section_CutElementEvent);
            this.section5.SelectElementEvent += new ZENLEREX.Win.Reporting.Basics.ElementList.ElementEventHandler(this.section_SelectElementEvent);
            this.section5.SelectAllElementEvent += new System.EventHandler(this.section_SelectAllElementEvent);
            this.section5.Resize += new System.EventHandler(this.section_Resize);
            this.section5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.section_MouseDown);
            this.section5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.section_MouseMove);
            this.section5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.section_MouseUp);
            // 
            // splitter6
            // 
            this.splitter6.BackColor = System.Drawing.SystemColors.Control;
            this.splitter6.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter6.Location = new System.Drawing.Point(0, 310);
            this.splitter6.MinExtra = 20;
            this.splitter6.MinSize = 20;
            this.splitter6.Name = "splitter6";
            this.splitter6.Size = new System.Drawing.Size(288, 2);
            this.splitter6.TabIndex = 11;
            this.splitter6.TabStop = false;
            this.splitter6.Visible = false;
            // 
            // section6
            // 
            this.section6.BackColor = System.Drawing.Color.White;
            this.section6.Dock = System.Windows.Forms.DockStyle.Top;
            this.section6.dsDataSource = null;
            this.section6.Employ = false;
            this.section6.InsertObjectType = ZENLEREX.Win.Reporting.Basics.ElementList.Element.Finger;
            this.section6.IsCtrlKey = false;
            this.section6.Location = new System.Drawing.Point(0, 260);
            this.section6.Lock = false;
            this.section6.Name = "section6";
            this.section6.Size = new System.Drawing.Size(288, 50);
            this.section6.TabIndex = 10;
            this.section6.TabStop = false;
            this.section6.Type = ZENLEREX.Win.Reporting.Basics.Section.SectionType.GroupPageFooter;
            this.section6.Visible = false;
            this.section6.CopyElementEvent += new System.EventHandler(this.section_CopyElementEvent);
            this.section6.AddElementEvent += new System.EventHandler(this.section_AddElementEvent);
            this.section6.InsertObjectTypeChanged += new System.EventHandler(this.section_InsertObjectTypeChanged);
            this.section6.DeleteElementEvent += new System.EventHandler(this.section_DeleteElementEvent);
            this.section6.SectionMinimalHeightChanged += new System.EventHandler(this.section_SectionMinimalHeightChanged);
            this.section6.CutElementEvent += new System.EventHandler(this.section_CutElementEvent);
            this.section6.SelectElementEvent += new ZENLEREX.Win.Reporting.Basics.ElementList.ElementEventHandler(this.section_SelectElementEvent);
            this.section6.SelectAllElementEvent += new System.EventHandler(this.section_SelectAllElementEvent);
            this.section6.Resize += new System.EventHandler(this.section_Resize);
            this.section6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.section_MouseDown);
            this.section6.MouseMove += new System.Windows.Forms.MouseEventHandler(this.section_MouseMove);
            this.section6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.section_MouseUp);
            // 
            // splitter7
            // 
            this.splitter7.BackColor = System.Drawing.SystemColors.Control;
            this.splitter7.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter7.Location = new System.Drawing.Point(0, 362);
            this.splitter7.MinExtra = 20;
            this.splitter7.MinSize = 20;
            this.splitter7.Name = "splitter7";
            this.splitter7.Size = new System.Drawing.Size(288, 2);
            this.splitter7.TabIndex = 13;
            this.splitter7.TabStop = false;
            // 
            // section7
            // 
            this.section7.BackColor = System.Drawing.Color.White;
            this.section7.Dock = System.Windows.Forms.DockStyle.Top;
            this.section7.dsDataSource = null;
            this.section7.Employ = true;
            this.section7.InsertObjectType = ZENLEREX.Win.Reporting.Basics.ElementList.Element.Finger;
            this.section7.IsCtrlKey = false;
            this.section7.Location = new System.Drawing.Point(0, 312);
            this.section7.Lock = false;
            this.section7.Name = "section7";
            this.section7.Size = new System.Drawing.Size(288, 50);
            this.section7.TabIndex = 12;
            this.section7.TabStop = false;
            this.section7.Type = ZENLEREX.Win.Reporting.Basics.Section.SectionType.ReportPageFooter;
            this.section7.CopyElementEvent += new System.EventHandler(this.section_CopyElementEvent);
            this.section7.AddElementEvent += new System.EventHandler(this.section_AddElementEvent);
            this.section7.InsertObjectTypeChanged += new System.EventHandler(this.section_InsertObjectTypeChanged);
            this.section7.DeleteElementEvent += new System.EventHandler(this.section_DeleteElementEvent);
            this.section7.SectionMinimalHeightChanged += new System.EventHandler(this.section_SectionMinimalHeightChanged);
            this.section7.CutElementEvent += new System.EventHandler(this.section_CutElementEvent);
            this.section7.SelectElementEvent += new ZENLEREX.Win.Reporting.Basics.ElementList.ElementEventHandler(this.section_SelectElementEvent);
            this.section7.SelectAllElementEvent += new System.EventHandler(this.section_SelectAllElementEvent);
            this.section7.Resize += new System.EventHandler(this.section_Resize);
            this.section7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.section_MouseDown);
            this.section7.MouseMove += new System.Windows.Forms.MouseEventHandler(this.section_MouseMove);
            this.section7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.section_MouseUp);
            // 
            // splitter8
            // 
            this.splitter8.BackColor = System.Drawing.SystemColors.Control;
            this.splitter8.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter8.Location = new System.Drawing.Point(0, 414);
            this.splitter8.MinExtra = 20;
            this.splitter8.MinSize = 20;
            this.splitter8.Name = "splitter8";
            this.splitter8.Size = new System.Drawing.Size(288, 2);
            this.splitter8.TabIndex = 15;
            this.splitter8.TabStop = false;
            // 
            // section8
            // 
            this.section8.BackColor = System.Drawing.Color.White;
            this.section8.Dock = System.Windows.Forms.DockStyle.Top;
            this.section8.dsDataSource = null;
            this.section8.Employ = true;
            this.section8.InsertObjectType = ZENLEREX.Win.Reporting.Basics.ElementList.Element.Finger;
            this.section8.IsCtrlKey = false;
            this.section8.Location = new System.Drawing.Point(0, 364);
            this.section8.Lock = false;
            this.section8.Name = "section8";
            this.section8.Size = new System.Drawing.Size(288, 50);
            this.section8.TabIndex = 14;
            this.section8.TabStop = false;
            this.section8.Type = ZENLEREX.Win.Reporting.Basics.Section.SectionType.PageFooter;
            this.section8.CopyElementEvent += new System.EventHandler(this.section_CopyElementEvent);
            this.section8.AddElementEvent += new System.EventHandler(this.section_AddElementEvent);
            this.section8.InsertObjectTypeChanged += new System.EventHandler(this.section_InsertObjectTypeChanged);
            this.section8.DeleteElementEvent += new System.EventHandler(this.section_DeleteElementEvent);
            this.section8.SectionMinimalHeightChanged += new System.EventHandler(this.section_SectionMinimalHeightChanged);
            this.section8.CutElementEvent += new System.EventHandler(this.section_CutElementEvent);
            this.section8.SelectElementEvent += new ZENLEREX.Win.Reporting.Basics.ElementList.ElementEventHandler(this.section_SelectElementEvent);
            this.section8.SelectAllElementEvent += new System.EventHandler(this.section_SelectAllElementEvent);
            this.section8.Resize += new System.EventHandler(this.section_Resize);
            this.section8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.section_MouseDown);
            this.section8.MouseMove += new System.Windows.Forms.MouseEventHandler(this.section_MouseMove);
            this.section8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.section_MouseUp);
            // 
            // Sections
            // 
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.splitter8);
            this.Controls.Add(this.section8);
            this.Controls.Add(this.splitter7);
            this.Controls.Add(this.section7);
            this.Controls.Add(this.splitter6);
            this.Controls.Add(this.section6);
            this.Controls.Add(this.splitter5);
            this.Controls.Add(this.section5);
            this.Controls.Add(this.splitter4);
            this.Controls.Add(this.section4);
            this.Controls.Add(this.splitter3);
            this.Controls.Add(this.section3);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.section2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.section1);
            this.Name = "Sections";
            this.Size = new System.Drawing.Size(288, 440);
            this.LocationChanged += new System.EventHandler(this.Sections_LocationChanged);
            this.ResumeLayout(false);

        }
		#endregion
		/// <summary>
		/// 画布是否按下CTRL键
		/// </summary>
		public bool IsCtrlKey
		{
			// The setter pushes the value to the bands only when it differs from the cached value,
			// so a band changed directly is not corrected by setting the same value again.
			get{return _IsCtrlKey;}
			set
			{
				if(_IsCtrlKey!=value)
				{
					_IsCtrlKey=value;
					foreach(Control c in this.Controls)
						if(c.GetType()==typeof(Section)) 
							((Section)c).IsCtrlKey=value;
				}
			}
		}
		/// <summary>
		/// 报表模板属性
		/// </summary>
		public ReportTemplateAttribute ReportTemplateAttribute
		{
			get{return _ReportTemplateAttribute;}
			set
			{
				// The GroupingPrint subscription moves to the new attribute with it.
				_ReportTemplateAttribute.GroupingPrintAttributeChanged-=new System.EventHandler(_ReportTemplateAttribute_GroupingPrintAttributeChanged);
				_ReportTemplateAttribute=value;
				_ReportTemplateAttribute.GroupingPrintAttributeChanged+=new System.EventHandler(_ReportTemplateAttribute_GroupingPrintAttributeChanged);
			}
		}
		/// <summary>
		/// 数据来源
		/// </summary>
		[Browsable(false)]
		[Description("数据来源"),Category("数据")]
		public DataSet dsDataSource
		{
			// Reference comparison: assigning the same DataSet again does not re-push it to the
			// bands.
			get{return _dsDataSource;}
			set
			{
				if(_dsDataSource!=value)
				{
					_dsDataSource=value;
					foreach(Control c in this.Controls)
						if(c.GetType()==typeof(Section)) 
							((Section)c).dsDataSource=value;
				}
			}		
		}
		private DataSet _dsDataSource;
		/// <summary>
		/// 分组打印
		/// </summary>
		[Description("分组打印"),Category("打印基本设置"),Browsable(true)]
		public bool GroupingPrint
		{
			// Stored on the template attribute, not on this control; the group bands react through
			// _ReportTemplateAttribute_GroupingPrintAttributeChanged, not here.
			get{return this._ReportTemplateAttribute.GroupingPrint;}
			set
			{
				this._ReportTemplateAttribute.GroupingPrint=value;
			}
		}
		/// <summary>
		/// 灰化模板，不接受任何键鼠输入
		/// </summary>
		public bool Lock
		{
			get{return this._Lock;}
			set
			{
				if(_Lock!=value)
				{
					_Lock=value;
					// Each band is refreshed right after its Lock changes so its greyed or normal
					// look is redrawn at once.
					foreach(Control c in this.Controls)
						if(c.GetType()==typeof(Section))
						{
							((Section)c).Lock=value;
							c.Refresh();
						}
				}
			}		
		}
	
        #region privates=================

        /// <summary>
        /// Keeps each band's title label aligned with this control's horizontal position whenever
        /// the control moves.
        /// </summary>
        private void Sections_LocationChanged(object sender, System.EventArgs e)
        {
            foreach(Control c in this.Controls)
                if(c.GetType()==typeof(Section)) 
                    ((Section)c).TitlelabelLeft(this.Left);
        }

        #endregion
        #region Section事件
        /// <summary>
        /// Re-raised with the band as sender, so handlers can tell which band was resized.
        /// </summary>
        private void section_Resize(object sender, System.EventArgs e)
        {
            if(this.SectionResize!=null)
                this.SectionResize(sender,e);
        }

        private void section_MouseDown(object sender, MouseEventArgs e)
        {
            // Band-relative Y becomes Y in this control by adding the band's Top; X needs no shift
            // because every band is docked at the left edge. Example: Y=10 in section2 with Top 52
            // gives 62.
            MouseEventArgs ee=new MouseEventArgs(e.Button,e.Clicks,e.X,e.Y+((Section)sender).Top,e.Delta);
            this.OnMouseDown(ee);
        }

        private void section_MouseMove(object sender, MouseEventArgs e)
        {
            MouseEventArgs ee=new MouseEventArgs(e.Button,e.Clicks,e.X,e.Y+((Section)sender).Top,e.Delta);
            this.OnMouseMove(ee);
        }

        private void section_MouseUp(object sender, MouseEventArgs e)
        {
            MouseEventArgs ee=new MouseEventArgs(e.Button,e.Clicks,e.X,e.Y+((Section)sender).Top,e.Delta);
            this.OnMouseUp(ee);
        }

        private void section_InsertObjectTypeChanged(object sender, System.EventArgs e)
        {
            // The sender's tool is copied to every band, the sender included, so all bands insert
            // the same element type.
            Section section=sender as Section;
            foreach(Control c in this.Controls)
                if(c.GetType()==typeof(Section))
                    ((Section)c).InsertObjectType=section.InsertObjectType;
        }
		/// <summary>
		/// Deselects in every other band, then gathers the focused elements of all bands, the
		/// sender's among them, and raises SelectElementChanged with that list.
		/// </summary>
		private void section_SelectElementEvent(object sender, ElementList.ElementEventArgs e)
        {
            ArrayList rArrayList=new ArrayList();
            Section section=sender as Section;
            
            Section _section;
            int Count;
            BaseElement element;
            foreach(Control c in this.Controls)
                if(c.GetType()==typeof(Section))
                {
                    _section=(Section)c;
                    if(!_section.Equals(section))
                    {
                        // The same args object is passed to every other band, with OccurEvent set
                        // to false before each call.
                        e.OccurEvent=false;
                        _section.OnSelectElement(e);
                    }
                    // Runs for the sender band too, so its own focused elements are included;
                    // section8's elements come first in the list.
                    Count=_section._ElementList.Count;
                    for(int i=0;i<Count;i++)
                    {
                        element=_section._ElementList[i] as BaseElement;
                        if(element.IsFocus)
                            rArrayList.Add(element);
                    }
                }
			if(this.SelectElementChanged!=null)
                this.SelectElementChanged(rArrayList);
        }

        /// <summary>
        /// Each splitter sits below its band, so its MinSize bounds how small that band can be
        /// dragged; here it is set to the band's current content height.
        /// </summary>
        private void section_SectionMinimalHeightChanged(object sender, System.EventArgs e)
        {
            if(sender.Equals(section1))
                this.splitter1.MinSize=section1.GetSectionHeight();
            else if(sender.Equals(section2))
                this.splitter2.MinSize=section2.GetSectionHeight();
            else if(sender.Equals(section3))
                this.splitter3.MinSize=section3.GetSectionHeight();
            else if(sender.Equals(section4))
                this.splitter4.MinSize=section4.GetSectionHeight();
            else if(sender.Equals(section5))
                this.splitter5.MinSize=section5.GetSectionHeight();
            else if(sender.Equals(section6))
                this.splitter6.MinSize=section6.GetSectionHeight();
            else if(sender.Equals(section7))
                this.splitter7.MinSize=section7.GetSectionHeight();
            else if(sender.Equals(section8))
                this.splitter8.MinSize=section8.GetSectionHeight();
        }

        private void section_AddElementEvent(object sender, System.EventArgs e)
        {
            if(this.AddElementEvent!=null)
                this.AddElementEvent(sender,e);
        }

        /// <summary>
        /// Delete and cut raise DeleteElementEvent with this control as sender, not the band that
        /// started the action.
        /// </summary>
        private void section_DeleteElementEvent(object sender, System.EventArgs e)
        {
            //删除选定对象
            this.ElementListEdit(0);
            if(this.DeleteElementEvent!=null)
                this.DeleteElementEvent(this,e);
        }

        private void section_CutElementEvent(object sender, System.EventArgs e)
        {
            //剪切选定对象
            this.ElementListEdit(1);
            if(this.DeleteElementEvent!=null)
                this.DeleteElementEvent(this,e);
        }

        /// <summary>
        /// Copy changes no element list, so no delete event is raised.
        /// </summary>
        private void section_CopyElementEvent(object sender, System.EventArgs e)
        {
            //复制选定对象
            this.ElementListEdit(2);
        }

        /// <summary>
        /// Edit codes, as the callers use them: 0 deletes, 1 cuts and 2 copies the selected
        /// elements of every band.
        /// </summary>
        private void ElementListEdit(int iType)
        {
            // For cut and copy the shared CopyElementList is cleared first, so every band's Edit
            // adds to an empty clipboard and the result holds only this operation's elements.
            if(iType==1 || iType==2)
                ElementList.CopyElementList=null;
            foreach(Control c in this.Controls)
                if(c.GetType()==typeof(Section)) 
                {
                    ((Section)c)._ElementList.Edit(iType);
                    ((Section)c).Refresh();
                }
        }

        /// <summary>
        /// Clears the selection in every band except the sender; passing a null element with false
        /// is the deselect request used in this control.
        /// </summary>
        private void section_SelectAllElementEvent(object sender, System.EventArgs e)
        {
            foreach(Control c in this.Controls)
                if(c.GetType()==typeof(Section) && !c.Equals(sender))
                    ((Section)c).OnSelectElement(new ElementList.ElementEventArgs(null,false));
        }

        /// <summary>
        /// The sender must be a boxed bool holding the new GroupingPrint value; any other sender
        /// makes the cast throw.
        /// </summary>
        private void _ReportTemplateAttribute_GroupingPrintAttributeChanged(object sender, System.EventArgs e)
        {
            // Group header and footer are shown or hidden as a pair, together with their
            // splitters.
            this.splitter3.Visible=(bool)sender;
            this.section3.Visible=(bool)sender;
            this.splitter6.Visible=(bool)sender;
            this.section6.Visible=(bool)sender;
            // Forwarded with the bool sender and null EventArgs.
            if(GroupingPrintAttributeChanged!=null)
                GroupingPrintAttributeChanged(sender,null);
        }
        #endregion
        #region 公用函数
        /// <summary>
        /// 按名选择命令元素，返回该命令元素--BaseElement
        /// </summary>
        /// <param name="sElementName"></param>
        /// <returns></returns>
        public object SelectElement(string sElementName)
        {
            // A null name throws at Trim. A name that is empty after trimming skips the lookup:
            // every band is cleared and null is returned.
            sElementName=sElementName.Trim();
            ElementList.ElementEventArgs e;
            object obj=null;
            Section result_section=null;
            Section _section;
            foreach(Control c in this.Controls)
                if(c.GetType()==typeof(Section))
                {
                    _section=((Section)c);
                    if(sElementName!=string.Empty)
                    {
                        // Only the first band that returns a match is kept; with section8 visited
                        // first, a name present in two bands resolves to the lower band.
                        if(obj==null)
                        {
                            obj=_section.OnSelectElement(sElementName,true);
                            if(obj!=null)
                                result_section=_section;
                        }
                    }
                    // Every band, the matching one included, is cleared after the lookup, which is
                    // why the match is reselected after the loop.
                    e=new ElementList.ElementEventArgs(null,false);
                    _section.OnSelectElement(e);
                }
            if(result_section!=null)
            {
                e=new ElementList.ElementEventArgs(obj,false);
                result_section.OnSelectElement(e);
            }
            
            return obj;
        }

        /// <summary>
        /// 选择所有对象，包括Sections
        /// </summary>
        /// <returns></returns>
        public ArrayList SelectAllElement()
        {
            // Each band is followed in the list by its own elements, bands from section8 up to
            // section1.
            ArrayList reArrayList=new ArrayList();
            Section _section;
            foreach(Control c in this.Controls)
                if(c.GetType()==typeof(Section))
                {
                    reArrayList.Add(c);
                    _section=(Section)c;
                    reArrayList.AddRange(_section._ElementList._List);
                }
            return reArrayList;
        }
        /// <summary>
        /// 选择所有对象，包括Sections
        /// </summary>
        /// <returns></returns>
        public ArrayList SelectAllElement(bool bEmploy)
        {
            ArrayList reArrayList=new ArrayList();
            Section _section;
            foreach(Control c in this.Controls)
                if(c.GetType()==typeof(Section))
                {
                    reArrayList.Add(c);
                    _section=(Section)c;
                    reArrayList.AddRange(_section._ElementList._List);
                }
            return reArrayList;
        }
		
        /// <summary>
        /// The same rectangle is handed unchanged to every band.
        /// </summary>
        public void ExtensionSelectElement(Rectangle rec)
        {
            Section _section;
            foreach(Control c in this.Controls)
                if(c.GetType()==typeof(Section))
                {
                    _section=(Section)c;
                    _section.ExtensionSelectElement(rec);
                }
        }

        public DataSet ExportReportTemplate()
        {
            TemplateStructure template=new TemplateStructure();
            return template.Export(this);
        }

        /// <summary>
        /// After loading, each band in use is sized to fit its content. When bNew is true the
        /// height is set to the content height; otherwise it only grows. Example: height 50 and
        /// content 80 gives 80; height 120 and content 80 stays 120, or becomes 80 when bNew.
        /// </summary>
        public void InputReportTemplate(DataSet dsTemplate,bool bNew)
        {
            TemplateStructure template=new TemplateStructure();
            template.Input(dsTemplate,this);
            Section section;
            int SectionHeight;
            foreach(Control c in this.Controls)
                if(c.GetType()==typeof(Section))
                {
                    section=(Section)c;
                    if(section.Employ)
                    {
                        SectionHeight=section.GetSectionHeight();
                        if(bNew)
                            section.Height=SectionHeight;
                        else
                        {
                            if(section.Height<SectionHeight)
                                section.Height=SectionHeight;
                        }
                        // Called directly so the splitter's minimum follows the new content
                        // height.
                        section_SectionMinimalHeightChanged(section,null);
                    }
                }
        }

        /// <summary>
        /// Forwarded to every band; no other state changes here.
        /// </summary>
        public void FrontOperation()
        {
            foreach(Control c in this.Controls)
                if(c.GetType()==typeof(Section))
				   ((Section)c).FrontOperation();
        }

        public void BachOperation()
        {
            foreach(Control c in this.Controls)
                if(c.GetType()==typeof(Section))
                    ((Section)c).BachOperation();
        }

        /// <summary>
        /// 以一对象对其他对象作位置或大小处理,节点 0：上对齐 1：下对齐 2：左对齐 3：右对齐 4：调整相同高度 5：调整相同宽度 6：调整为相同尺寸
        /// </summary>
        /// <param name="iType"></param>
        public void EqualOperation(int iType)
        {
            // The reference element is the first IsMainFocus element found, scanning from section8
            // upward; both loops break as soon as one is found.
            ZENLEREX.Win.Reporting.Basics.Cartography.BaseElement MainElement=null;
            int Main_Location_X=0;
            int Main_Location_Y=0;
            int Main_Size_Height=0;
            int Main_Size_Width=0;
            ElementList list;
            int Count;
            foreach(Control c in this.Controls)
                if(c.GetType()==typeof(Section))
                {
                    list=((Section)c)._ElementList;
                    Count=list.Count;
                    for(int i=0;i<Count;i++)
                        if(((BaseElement)list[i]).IsMainFocus)
                        {
                            MainElement=(BaseElement)list[i];
                            break;
                        }
                    if(MainElement!=null) break;
                }
            // When there is no main element or it is not a BoxElement, all reference values stay
            // 0, so alignment and sizing use 0.
            if(MainElement is BoxElement)
            {
                ZENLEREX.Win.Reporting.Basics.Cartography.BoxElement Element=(ZENLEREX.Win.Reporting.Basics.Cartography.BoxElement)MainElement;
                Main_Location_X=Element.Location.X;
                Main_Location_Y=Element.Location.Y;
                Main_Size_Height=Element.Size.Height;
                Main_Size_Width=Element.Size.Width;
            }

            foreach(Control c in this.Controls)
                if(c.GetType()==typeof(Section))
                {
                    list=((Section)c)._ElementList;
                    Count=list.Count;
                    for(int i=0;i<Count;i++)
                        if(((BaseElement)list[i]).IsFocus)
                        {
                            ZENLEREX.Win.Reporting.Basics.Cartography.BaseElement element=(ZENLEREX.Win.Reporting.Basics.Cartography.BaseElement)list[i];
                            // Only focused BoxElements are moved or resized; other focused
                            // elements are skipped.
                            if(element is BoxElement)
                            {
                                ZENLEREX.Win.Reporting.Basics.Cartography.BoxElement Element=(ZENLEREX.Win.Reporting.Basics.Cartography.BoxElement)element;
                                // Worked cases: bottom align with main Y 30 and height 40 moves an
                                // element of height 10 to Y=60; right align with main X 100 and
                                // width 50 moves an element of width 20 to X=130. Codes outside 0
                                // to 6 change nothing.
                                if(iType==0)
                                    Element.Location=new System.Drawing.Point(Element.Location.X,Main_Location_Y);
                                else if(iType==1)
                                    Element.Location=new Point(Element.Location.X,Main_Location_Y+Main_Size_Height-Element.Size.Height);
                                else if(iType==2)
                                    Element.Location=new Point(Main_Location_X,Element.Location.Y);
                                else if(iType==3)
                                    Element.Location=new Point(Main_Location_X+Main_Size_Width-Element.Size.Width,Element.Location.Y);
                                else if(iType==4)
                                    Element.Size=new System.Drawing.Size(Element.Size.Width,Main_Size_Height);
                                else if(iType==5)
                                    Element.Size=new System.Drawing.Size(Main_Size_Width,Element.Size.Height);
                                else if(iType==6)
                                    Element.Size=new System.Drawing.Size(Main_Size_Width,Main_Size_Height);
                            }
                        }
                }
            // Each band is refreshed after all bands are updated, as Lock and Edit do: a refresh of
            // this control alone does not reach the edit regions inside the bands.
            foreach(Control c in this.Controls)
                if(c.GetType()==typeof(Section)) c.Refresh();
        }

        /// <summary>
        /// Sets the tool on every band from outside, unlike section_InsertObjectTypeChanged, which
        /// copies it from the band that changed.
        /// </summary>
        public void ChangedInsertObjectType(ElementList.Element eInsertObjectType)
        {
            foreach(Control c in this.Controls)
                if(c.GetType()==typeof(Section))
                    ((Section)c).InsertObjectType=eInsertObjectType;
        }
        #endregion
	}
}
