/*
 * Hosts a report design region beside a property grid and drives it from a menu. The constructor
 * builds the controls, records the current user name and gives the region a sample DataSet. Menu
 * items and the Ctrl key are forwarded to the region. The region's selection fills the grid, a
 * deletion clears it, and each property edit repaints the region with every control inside it.
 * Templates are read from and written to XML DataSets, and Main can open one named on the command
 * line before the message loop starts.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using ZENLEREX.Win.Common;

namespace ZENLEREX.Win.Reporting.Basics.Example
{
	/// <summary>
	/// 示例宿主：报表设计区域、属性表和菜单，做宿主该做的事
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private ReportDesignRegion reportDesignRegion1;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mLock;

		public MainForm()
		{
			InitializeComponent();
			// A process-wide static, so every painter in the process prints this operator name.
			StaticVariable.OperationUserName=Environment.UserName;
			// Must follow InitializeComponent, which is what creates reportDesignRegion1.
			reportDesignRegion1.dsDataSource=CreateDataSource();
		}

		private void InitializeComponent()
		{
			this.reportDesignRegion1=new ReportDesignRegion();
			this.propertyGrid1=new System.Windows.Forms.PropertyGrid();
			this.splitter1=new System.Windows.Forms.Splitter();
			this.mainMenu1=new System.Windows.Forms.MainMenu();
			this.mLock=new System.Windows.Forms.MenuItem("锁定",new System.EventHandler(this.mLock_Click));
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				new System.Windows.Forms.MenuItem("文件",new System.Windows.Forms.MenuItem[] {
					new System.Windows.Forms.MenuItem("打开",new System.EventHandler(this.mOpen_Click)),
					new System.Windows.Forms.MenuItem("保存",new System.EventHandler(this.mSave_Click))}),
				new System.Windows.Forms.MenuItem("插入",new System.Windows.Forms.MenuItem[] {
					InsertItem("指针",ElementList.Element.Finger),
					InsertItem("标签",ElementList.Element.Label),
					InsertItem("字段",ElementList.Element.Field),
					InsertItem("直线",ElementList.Element.Line),
					InsertItem("水平线",ElementList.Element.HorizontalLine),
					InsertItem("垂直线",ElementList.Element.VerticalLine),
					InsertItem("网格",ElementList.Element.Grid)}),
				new System.Windows.Forms.MenuItem("格式",new System.Windows.Forms.MenuItem[] {
					new System.Windows.Forms.MenuItem("置于顶层",new System.EventHandler(this.mFront_Click)),
					new System.Windows.Forms.MenuItem("置于底层",new System.EventHandler(this.mBack_Click)),
					new System.Windows.Forms.MenuItem("-"),
					EqualItem("上对齐",0),
					EqualItem("下对齐",1),
					EqualItem("左对齐",2),
					EqualItem("右对齐",3),
					EqualItem("相同高度",4),
					EqualItem("相同宽度",5),
					EqualItem("相同尺寸",6),
					new System.Windows.Forms.MenuItem("-"),
					this.mLock})});
			// 
			// reportDesignRegion1
			// 
			this.reportDesignRegion1.Dock=System.Windows.Forms.DockStyle.Fill;
			this.reportDesignRegion1.Name="reportDesignRegion1";
			this.reportDesignRegion1.SelectElementChanged+=new Sections.SelectElementChangedEventHandler(this.reportDesignRegion1_SelectElementChanged);
			this.reportDesignRegion1.DeleteElementEvent+=new System.EventHandler(this.reportDesignRegion1_DeleteElementEvent);
			// 
			// propertyGrid1
			// 
			this.propertyGrid1.Dock=System.Windows.Forms.DockStyle.Right;
			this.propertyGrid1.Name="propertyGrid1";
			this.propertyGrid1.Width=260;
			this.propertyGrid1.PropertyValueChanged+=new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
			// 
			// splitter1
			// 
			this.splitter1.Dock=System.Windows.Forms.DockStyle.Right;
			// 
			// MainForm
			// 
			this.ClientSize=new System.Drawing.Size(1000,640);
			this.Controls.Add(this.reportDesignRegion1);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.propertyGrid1);
			this.KeyPreview=true;
			this.Menu=this.mainMenu1;
			this.Name="MainForm";
			this.Text="报表设计";
			this.KeyDown+=new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			this.KeyUp+=new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.MenuItem InsertItem(string sText,ElementList.Element eType)
		{
			// The anonymous method captures eType, so each menu item keeps its own element type.
			return new System.Windows.Forms.MenuItem(sText,delegate { reportDesignRegion1.ChangedInsertObjectType(eType); });
		}

		private System.Windows.Forms.MenuItem EqualItem(string sText,int iType)
		{
			// The 格式 items pass codes 0 to 6 in menu order: top, bottom, left and right alignment,
			// then same height, width and size.
			return new System.Windows.Forms.MenuItem(sText,delegate { reportDesignRegion1.EqualOperation(iType); });
		}

		/// <summary>
		/// 示例数据源：字段的DataSource和FieldName下拉列表由它得到
		/// </summary>
		private static DataSet CreateDataSource()
		{
			// The tables get columns but no rows, and both carry OrderNo.
			DataSet ds=new DataSet();
			DataTable dtOrders=ds.Tables.Add("Orders");
			dtOrders.Columns.Add("OrderNo",typeof(string));
			dtOrders.Columns.Add("OrderDate",typeof(DateTime));
			dtOrders.Columns.Add("Customer",typeof(string));
			dtOrders.Columns.Add("Amount",typeof(decimal));
			DataTable dtItems=ds.Tables.Add("Items");
			dtItems.Columns.Add("OrderNo",typeof(string));
			dtItems.Columns.Add("Product",typeof(string));
			dtItems.Columns.Add("Qty",typeof(int));
			dtItems.Columns.Add("Price",typeof(decimal));
			return ds;
		}

		public void OpenTemplate(string sPath)
		{
			DataSet ds=new DataSet();
			// A missing or malformed file makes ReadXml throw, and nothing here catches it.
			ds.ReadXml(sPath);
			reportDesignRegion1.InputReportTemplate(ds,true);
		}

		private void mOpen_Click(object sender,System.EventArgs e)
		{
			OpenFileDialog dialog=new OpenFileDialog();
			dialog.Filter="报表模板 (*.xml)|*.xml";
			if(dialog.ShowDialog(this)==DialogResult.OK)
				OpenTemplate(dialog.FileName);
		}

		private void mSave_Click(object sender,System.EventArgs e)
		{
			SaveFileDialog dialog=new SaveFileDialog();
			dialog.Filter="报表模板 (*.xml)|*.xml";
			// WriteSchema keeps the column types in the file, so ReadXml can rebuild the same
			// tables.
			if(dialog.ShowDialog(this)==DialogResult.OK)
				reportDesignRegion1.ExportReportTemplate().WriteXml(dialog.FileName,XmlWriteMode.WriteSchema);
		}

		private void mFront_Click(object sender,System.EventArgs e)
		{
			reportDesignRegion1.FrontOperation();
		}

		private void mBack_Click(object sender,System.EventArgs e)
		{
			reportDesignRegion1.BachOperation();
		}

		private void mLock_Click(object sender,System.EventArgs e)
		{
			// The check mark is the lock state. It is toggled first and then copied, which keeps
			// the menu and the region in step.
			mLock.Checked=!mLock.Checked;
			reportDesignRegion1.Lock=mLock.Checked;
		}

		private void MainForm_KeyDown(object sender,System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview lets the form see Ctrl before the focused control does, so the region's
			// flag follows the key while it is held.
			if(e.KeyCode==Keys.ControlKey)
				reportDesignRegion1.IsCtrlKey=true;
		}

		private void MainForm_KeyUp(object sender,System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.ControlKey)
				reportDesignRegion1.IsCtrlKey=false;
		}

		private void reportDesignRegion1_SelectElementChanged(ArrayList sender)
		{
			// With several objects, the grid edits them together and shows only the properties
			// they share.
			propertyGrid1.SelectedObjects=sender.ToArray();
		}

		private void reportDesignRegion1_DeleteElementEvent(object sender,System.EventArgs e)
		{
			// Keeps the grid from going on editing an element that has been removed.
			propertyGrid1.SelectedObject=null;
		}

		private void propertyGrid1_PropertyValueChanged(object s,System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			InvalidateAll(reportDesignRegion1);
		}

		/// <summary>
		/// 重画控件和它里面的所有控件：Mono的Refresh只到直接子控件，到不了各区域里的编辑区
		/// </summary>
		private static void InvalidateAll(Control c)
		{
			// Invalidate only marks the control, and painting happens later in the message loop.
			c.Invalidate();
			foreach(Control child in c.Controls)
				InvalidateAll(child);
		}

		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			MainForm form=new MainForm();
			// The template is loaded before the form is shown.
			if(args.Length>0)
				form.OpenTemplate(args[0]);
			Application.Run(form);
		}
	}
}
