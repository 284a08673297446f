/*
 * Holds the report template settings edited in a property grid, where the attributes set
 * categories, descriptions, visibility, a custom page settings editor and a table-name converter.
 * The fields store values with little checking. DetailsFixedRows ignores values that are not
 * positive. GroupingPrint raises an event only when the value really changes. Reading
 * DetailsDataSource rebuilds the static list of choices in Cartography.DataSourceConverter from
 * dsDataSource, so the dataset must be set before the grid reads that property.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Collections;
namespace ZENLEREX.Win.Reporting.Basics
{
	/// <summary>
	/// 报表模板属性
	/// </summary>
	public class ReportTemplateAttribute
	{
		#region 字段

		#region 新增字段
		/// <summary>
		/// GroupingPrint属性改变时产生
		/// </summary>
		[Description("GroupingPrint属性改变时产生"), Category("新增")]
		public event EventHandler GroupingPrintAttributeChanged;


		#endregion


		/// <summary>
		/// Not set here, so it starts at the enum's zero value.
		/// </summary>
		private Enums.PrintDetailsFillType _DetailsFillType;
		private int _DetailsFixedRows = 10;
		//纸张大小
		public PaperSize _PaperSize;
		private DataSet _dsDataSource=null;//数据来源
		private string _DetailsDataSource=string.Empty;//details 主数据来源 for binding
		private bool _Overprint=false;//套打=false
		private PageSettings _PageSettings;
		private bool _DetailsTemplateCurrentlyGrid=false;//根据当前网格得到详细资料区域模板
		private Enums.BindLineType _BindLine= Enums.BindLineType.No;//装订线
		private bool _LinkPrint=false;//连打
		private bool _GroupingPrint = false;//分组打印
		private string _GroupPageHeaderDataSource=string.Empty;//GroupPageHeader 主数据来源
		private string _GroupingConnection=string.Empty;//分组关系
		#endregion 
	
		public ReportTemplateAttribute()
		{
			// Created here so that PageSettings is not null unless a caller assigns null.
			_PageSettings =new PageSettings();
		}

		/// <summary>
		/// Details填充类型
		/// </summary>
		[Description("Details填充类型"), Category("Details"), DefaultValue(Enums.PrintDetailsFillType.Auto), Browsable(true)]
		public ZENLEREX.Win.Reporting.Basics.Enums.PrintDetailsFillType DetailsFillType
		{
			get{return _DetailsFillType;}
			set{_DetailsFillType=value;}
		}
		
		/// <summary>
		/// Details固定的行数
		/// </summary>
		[Description("DetailsFillType为FixedRow,Details固定的填充行数"), Category("Details"), DefaultValue(10), Browsable(true)]
		public int DetailsFixedRows
		{
			get{return _DetailsFixedRows;}
			set
			{
				// Zero or negative input is ignored without error. Setting -5 keeps the old value,
				// 10 at first.
				if(value>0)
					_DetailsFixedRows=value;
			}
		}

		/// <summary>
		/// 详细资料区域模板根据当前网格得到
		/// </summary>
		[Description("详细资料区域模板根据当前网格得到"), Category("Details"), DefaultValue(false), Browsable(true)]
		public bool DetailsTemplateCurrentlyGrid
		{
			get{return _DetailsTemplateCurrentlyGrid;}
			set{_DetailsTemplateCurrentlyGrid=value;}
		}

		/// <summary>
		/// 数据来源
		/// </summary>
		[Description("数据来源"), Category("数据")]
		[Browsable(false)]
		public DataSet dsDataSource
		{
			get{return _dsDataSource;}
			set{_dsDataSource=value;}
		}


        /// <summary>
        /// Details主数据来源(for binding)
        /// </summary>
        [Description("Details主数据来源"), Category("Details")]
        [TypeConverter(typeof(Cartography.DataSourceConverter))]
        [Browsable(true)]
        public string DetailsDataSource
        {
            get
            {
                // The list is static, so it is shared by all instances. A read on an instance with
                // a null dataset clears it for all of them.
                if (dsDataSource != null)
                {
                    // A dataset with tables A and B gives the dropdown the choices A and B.
                    Cartography.DataSourceConverter.values = new ArrayList();
                    foreach (DataTable dt in dsDataSource.Tables)
                        Cartography.DataSourceConverter.values.Add(dt.TableName);
                }
                else
                    Cartography.DataSourceConverter.values = null;
                // Returns the stored name even if no current table has that name.
                return _DetailsDataSource;
            }
            set { _DetailsDataSource = value; }
        }

		/// <summary>
		/// 页面设置
		/// </summary>
		[Description("页面设置"), Category("打印基本设置"), Editor(typeof(Cartography.PageSettingsAttributeEditor), typeof(System.Drawing.Design.UITypeEditor)), Browsable(true)]
		public PageSettings PageSettings
		{
			get{return _PageSettings;}
			set{_PageSettings=value;}
		}

		/// <summary>
		/// 套打
		/// </summary>
		[Description("套打"), Category("打印基本设置"), Browsable(true)]
		public bool Overprint
		{
			get{return _Overprint;}
			set{_Overprint=value;}
		}

		/// <summary>
		/// 装订线
		/// </summary>
		[Description("装订线"), Category("打印基本设置"), Browsable(true)]
		public Enums.BindLineType BindLine
		{
			get { return _BindLine; }
			set { _BindLine = value; }
		}

		/// <summary>
		/// 连打
		/// </summary>
		[Description("连打"), Category("打印基本设置"), Browsable(true)]
		public bool LinkPrint
		{
			get{return _LinkPrint;}
			set{_LinkPrint=value;}
		}

		/// <summary>
		/// 分组打印
		/// </summary>
		[Description("分组打印"), Category("分组"), Browsable(true)]
		public bool GroupingPrint
		{
			get{return _GroupingPrint;}
			set
			{
				// Setting true twice raises the event once. The sender is the boxed new value and
				// the args are null.
				bool t=_GroupingPrint;
				_GroupingPrint=value;
				if(GroupingPrintAttributeChanged!=null)
					if(value!=t)
						GroupingPrintAttributeChanged(value,null);
			}
		}

		/// <summary>
		/// GroupPageHeader主数据来源(for binding)
		/// </summary>
		[Description("GroupPageHeader主数据来源"), Category("分组"), Browsable(true)]
		public string GroupPageHeaderDataSource
		{
			// Stored as given, with no check against the dataset.
			get{return _GroupPageHeaderDataSource;}
			set{_GroupPageHeaderDataSource=value;}
		}

		/// <summary>
		/// 分组关系
		/// </summary>
		[Description("分组关系"), Category("分组"), Browsable(true)]
		public string GroupingConnection
		{
			get{return _GroupingConnection;}
			set{_GroupingConnection=value;}
		}
	}
}
