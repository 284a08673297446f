/*
 * Implements one band of a report designer as a user control: a title bar docked at the top and an
 * edit region below it that holds the band's elements. Most properties read or write the edit
 * region directly. Its element, insert-type and minimal-height events are re-raised by this
 * control, and its mouse events are re-raised with Y shifted into the section's own coordinates.
 * The last mouse-down point in the edit region is stored and later used as the drop point when the
 * shared copy buffer is pasted. SectionAttribute is a small object shown in a property dialog that
 * reads and clamps this section's height.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using ZENLEREX.Win.Reporting.Basics.Cartography;

namespace ZENLEREX.Win.Reporting.Basics
{
    /// <summary>
    /// Section 的摘要说明
    /// </summary>
    public class Section : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 更改InsertObjectType属性产生
        /// </summary>
        [Description("更改InsertObjectType属性产生"),Category("新增")]
        public event System.EventHandler InsertObjectTypeChanged;
        /// <summary>
        /// 更改SectionEditMaxHeight时产生
        /// </summary>
        [Description("更改SectionEditMaxHeight时产生"),Category("新增")]
        public event System.EventHandler SectionMinimalHeightChanged;
        /// <summary>
        /// 选中元素时产生
        /// </summary>
        [Description("选中元素时产生"),Category("新增")]
        public event ElementList.ElementEventHandler SelectElementEvent;
        /// <summary>
        /// 新增元素时产生
        /// </summary>
        [Category("新增"),Description("新增元素时产生")]
        public event System.EventHandler AddElementEvent;
        /// <summary>
        /// 删除元素时产生
        /// </summary>
        [Description("删除元素时产生"),Category("新增")]
        public event System.EventHandler DeleteElementEvent;
        /// <summary>
        /// 剪切元素时产生
        /// </summary>
        [Category("新增"),Description("剪切元素时产生")]
        public event System.EventHandler CutElementEvent;
        /// <summary>
        /// 复制元素时产生
        /// </summary>
        [Description("复制元素时产生"),Category("新增")]
        public event System.EventHandler CopyElementEvent;
        /// <summary>
        /// 选中全部元素时产生
        /// </summary>
        [Description("选中全部元素时产生"),Category("新增")]
        public event System.EventHandler SelectAllElementEvent;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem mHide;
        private SectionTitle sectionTitle1;
        /// <summary>
        /// The edit region owns the element list, data source, lock flag and insert type; the
        /// properties below pass through to it rather than keeping copies.
        /// </summary>
        public SectionEditRegion sectionEditRegion1;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Section 的类型
        /// </summary>        
        public enum SectionType
        {            
            /// <summary>
            /// Each value selects the label prefix that the Type setter writes into the title bar.
            /// </summary>
            ReportPageHeader,            
            PageHeader,            
            Details,            
            ReportPageFooter,            
            PageFooter,            
            GroupPageHeader,            
            GroupPageFooter,            
            DetailsPageFooter            
        }
        /// <summary>
        /// Created in the constructor with a back-reference to this section, so the property dialog
        /// can read and set this section's height.
        /// </summary>
        SectionAttribute _SectionAttribute;
        private System.Windows.Forms.MenuItem mAttribute;
        /// <summary>
        /// The field initializer does not run the Type setter, so the title text is only filled in
        /// once Type is assigned.
        /// </summary>
        SectionType _Type=SectionType.ReportPageHeader;
        bool _Employ=true;

        /// <summary>
        /// Last mouse-down position in edit-region coordinates, written by the MouseDown handler
        /// and used as the target point of a paste.
        /// </summary>
        int		iElementX=0;
        int		iElementY=0;
        /// <summary>
        /// 构造函数
        /// </summary>
        public Section()
        {
            InitializeComponent();
            // ResizeRedraw repaints on every resize, and the double-buffer and user-paint flags
            // make all drawing go through one buffered paint pass.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint , true);

            // This must come after InitializeComponent; SectionAttribute.Height calls back into
            // this control's Height and GetSectionHeight.
            _SectionAttribute=new SectionAttribute();
            _SectionAttribute.Section=this;
        }
        /// <summary>
        /// 清除资源
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Section 的类型
        /// </summary>        
        [Description("类型"),Category("新增")]
        public SectionType Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                // The title combines a type label with the current Name, for example Details on a
                // section named Section2 gives "详细资料(Section2)". A later Name change is not
                // reflected until Type is set again.
                switch(_Type)
                {
                    case SectionType.ReportPageHeader:
                        sectionTitle1.Text="报表页眉(" + this.Name + ")";
                        break;
                    case SectionType.PageHeader:
                        sectionTitle1.Text="页眉(" + this.Name + ")";
                        break;
                    case SectionType.Details:
                        sectionTitle1.Text="详细资料(" + this.Name + ")";
                        break;
                    case SectionType.ReportPageFooter:
                        sectionTitle1.Text="报表页脚(" + this.Name + ")";
                        break;
                    case SectionType.PageFooter:
                        sectionTitle1.Text="页脚(" + this.Name + ")";
                        break;
                    case SectionType.GroupPageHeader:
                        sectionTitle1.Text="组页眉("  + this.Name + ")";                        
                        break;
                    case SectionType.GroupPageFooter:
                        sectionTitle1.Text="组页脚(" + this.Name + ")";
                        break;
                    case SectionType.DetailsPageFooter:
                        sectionTitle1.Text="详细资料页脚(" + this.Name + ")";
                        break;                   
                }
            }
        }
        #region Component Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.mHide = new System.Windows.Forms.MenuItem();
            this.mAttribute = new System.Windows.Forms.MenuItem();
            this.sectionTitle1 = new SectionTitle();
            this.sectionEditRegion1 = new SectionEditRegion();
            this.SuspendLayout();
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mHide,
            this.mAttribute});
            // 
            // mHide
            // 
            this.mHide.Index = 0;
            this.mHide.Text = "隐含";
            this.mHide.Click += new System.EventHandler(this.mHide_Click);
            // 
            // mAttribute
            // 
            this.mAttribute.Index = 1;
            this.mAttribute.Text = "属性";
            this.mAttribute.Click += new System.EventHandler(this.mAttribute_Click);
            // 
            // sectionTitle1
            // 
            this.sectionTitle1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.sectionTitle1.BorderColor = System.Drawing.SystemColors.Control;
            this.sectionTitle1.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.sectionTitle1.ContextMenu = this.contextMenu1;
            this.sectionTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionTitle1.FocusColor = true;
            this.sectionTitle1.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.sectionTitle1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sectionTitle1.Location = new System.Drawing.Point(0, 0);
            this.sectionTitle1.Name = "sectionTitle1";
            this.sectionTitle1.Size = new System.Drawing.Size(370, 20);
            this.sectionTitle1.TabIndex = 5;
            this.sectionTitle1.TitlelabelX = 0F;
            this.sectionTitle1.TitlelabelY = 3F;
            // 
            // sectionEditRegion1
            // 
            this.sectionEditRegion1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.sectionEditRegion1.BackColor = System.Drawing.Color.White;
            this.sectionEditRegion1.Cursor = System.Windows.Forms.Cursors.Default;
            this.sectionEditRegion1.dsDataSource = null;
            this.sectionEditRegion1.GridSize = new System.Drawing.Size(4, 4);
            this.sectionEditRegion1.InsertObjectType = ElementList.Element.Finger;
            this.sectionEditRegion1.IsCtrlKey = false;
            this.sectionEditRegion1.Location = new System.Drawing.Point(0, 20);
            this.sectionEditRegion1.Lock = false;
            this.sectionEditRegion1.Name = "sectionEditRegion1";
            this.sectionEditRegion1.Size = new System.Drawing.Size(370, 220);
            this.sectionEditRegion1.TabIndex = 6;
            this.sectionEditRegion1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.sectionEditRegion1_MouseDown);
            this.sectionEditRegion1.CopyElementEvent += new System.EventHandler(this.sectionEditRegion1_CopyElementEvent);
            this.sectionEditRegion1.SizeChanged += new System.EventHandler(this.sectionEditRegion1_SizeChanged);
            this.sectionEditRegion1.AddElementEvent += new System.EventHandler(this.sectionEditRegion1_AddElementEvent);
            this.sectionEditRegion1.InsertObjectTypeChanged += new System.EventHandler(this.sectionEditRegion1_InsertObjectTypeChanged);
            this.sectionEditRegion1.SectionEditMinimalHeightChanged += new System.EventHandler(this.sectionEditRegion1_SectionEditMinimalHeightChanged);
            this.sectionEditRegion1.DeleteElementEvent += new System.EventHandler(this.sectionEditRegion1_DeleteElementEvent);
            this.sectionEditRegion1.PlasterElementEvent += new System.EventHandler(this.sectionEditRegion1_PlasterElementEvent);
            this.sectionEditRegion1.CutElementEvent += new System.EventHandler(this.sectionEditRegion1_CutElementEvent);
            this.sectionEditRegion1.SelectElementEvent += new ElementList.ElementEventHandler(this.sectionEditRegion1_SelectElementEvent);
            this.sectionEditRegion1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sectionEditRegion1_MouseUp);
            this.sectionEditRegion1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.sectionEditRegion1_MouseMove);
            this.sectionEditRegion1.SelectAllElementEvent += new System.EventHandler(this.sectionEditRegion1_SelectAllElementEvent);
            // 
            // Section
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.sectionTitle1);
            this.Controls.Add(this.sectionEditRegion1);
            this.Name = "Section";
            this.Size = new System.Drawing.Size(370, 240);
            this.ResumeLayout(false);

        }
        
        #endregion

        /// <summary>
        /// SectionEditTop
        /// </summary>
        [Description("SectionEditTop"),Category("新增")]
        public int SectionEditTop
        {
            // Top of the edit region in the parent's coordinates. For example, a section at Top
            // 100 with the region at 20 gives 120.
            get { return sectionEditRegion1.Top+this.Top; }
        }
        /// <summary>
        /// EditRegionHeight
        /// </summary>
        [Description("EditRegionHeight"),Category("新增")]
        public int EditRegionHeight
        {
            get { return sectionEditRegion1.Height; }
        }
        public ElementList.Element InsertObjectType
        {
            set{sectionEditRegion1.InsertObjectType=value;}
            get{return sectionEditRegion1.InsertObjectType;}
        }
        [Browsable(false),Description(""),Category("")]
        public bool IsCtrlKey
        {
            get{return sectionEditRegion1.IsCtrlKey;}
            set{sectionEditRegion1.IsCtrlKey=value;}
        }
        [Browsable(false),Description(""),Category("")]
        public ElementList _ElementList
        {
            get{return sectionEditRegion1._ElementList;}
        }
        /// <summary>
        /// Stored only here; nothing in this file reads it.
        /// </summary>
        [Browsable(false),Description(""),Category("")]
        public   bool Employ
        {
            get{return _Employ;}
            set{_Employ=value;}
        }
        /// <summary>
        /// 数据来源
        /// </summary>
        [Browsable(false),Description("数据来源"),Category("数据")]
        public DataSet dsDataSource
        {
            set{sectionEditRegion1.dsDataSource=value;}
            get{return sectionEditRegion1.dsDataSource;}
        }
        public bool  Lock
        {
            get{return sectionEditRegion1.Lock;}
            set{sectionEditRegion1.Lock=value;}
        }
        private void mHide_Click(object sender, System.EventArgs e)
        {
            // 20 is the designed height of the title bar, so only the title stays visible.
            this.Height=20;
        }
        /// <summary>
        /// 标题变
        /// </summary>
        /// <param name="iLeft"></param>
        public void TitlelabelLeft(int iLeft)
        {
            // Offsets the title label by the negative of iLeft from a base of 32. For example,
            // iLeft 100 gives -68 and iLeft 0 gives 32.
            sectionTitle1.TitlelabelX=iLeft*-1+24+8;
        }

        private void sectionEditRegion1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Stored before re-raising so that a later paste lands where the user last pressed the
            // mouse.
            iElementX=e.X;
            iElementY=e.Y;
            // Only Y is shifted, because the region sits at Left 0 below the 20-pixel title. A
            // press at (5,10) in the region is raised as (5,30) on the section.
            System.Windows.Forms.MouseEventArgs eMouseEventArgs=new MouseEventArgs(e.Button ,e.Clicks,e.X,e.Y+sectionEditRegion1.Top ,e.Delta);
            this.OnMouseDown(eMouseEventArgs);
        }

        private void sectionEditRegion1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.Windows.Forms.MouseEventArgs eMouseEventArgs=new MouseEventArgs(e.Button ,e.Clicks,e.X,e.Y+sectionEditRegion1.Top ,e.Delta);
            this.OnMouseMove (eMouseEventArgs);

        }

        private void sectionEditRegion1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.Windows.Forms.MouseEventArgs eMouseEventArgs=new MouseEventArgs(e.Button ,e.Clicks,e.X,e.Y+sectionEditRegion1.Top ,e.Delta);
            this.OnMouseUp   (eMouseEventArgs);
        }

        private void sectionEditRegion1_InsertObjectTypeChanged(object sender, System.EventArgs e)
        {
            // Raised with this section as sender, so subscribers see the section rather than the
            // inner region.
            if(this.InsertObjectTypeChanged!=null)
            {
                InsertObjectTypeChanged(this,e);
            }
        }

        private void sectionEditRegion1_SelectElementEvent(object sender, ElementList.ElementEventArgs e)
        {
            if(SelectElementEvent!=null)
            {
                SelectElementEvent(this,e);
            }
        }

        private void sectionEditRegion1_SizeChanged(object sender, System.EventArgs e)
        {
            // Keeps the section as tall as title plus region. For example, a 220-pixel region
            // gives 240.
            this.Height=sectionEditRegion1.Height+sectionTitle1.Height;
        }

        private void sectionEditRegion1_SectionEditMinimalHeightChanged(object sender, System.EventArgs e)
        {
            if(this.SectionMinimalHeightChanged!=null)
            {
                SectionMinimalHeightChanged(this,e);
            }
        }
        public void OnSelectElement(ElementList.ElementEventArgs eElementEventArgs)
        {
            sectionEditRegion1.OnSelectElement (eElementEventArgs);
        }

        /// <summary>
        /// rec is in the parent's coordinates, so each element's location is shifted by this.Top
        /// plus the region's top before testing for overlap. Only BoxElement entries are tested.
        /// Each one that overlaps is sent to the region with the Ctrl flag set, which adds it to
        /// the current selection.
        /// </summary>
        public void ExtensionSelectElement(Rectangle rec)
        {
            int iCount=this._ElementList.Count;
            for(int i=0;i<iCount;i++)
            {
                if(this._ElementList[i] is BoxElement)
                {
                    BoxElement oBoxElement=(BoxElement)this._ElementList[i];
                    Point pt=new Point(oBoxElement.Location .X,oBoxElement.Location.Y+this.Top+sectionEditRegion1.Top);
                    Rectangle rExt=new Rectangle (pt,oBoxElement.Size);

                    if(rec.IntersectsWith(rExt))
                    {
                        ElementList.ElementEventArgs eElementEventArgs=new ElementList.ElementEventArgs(oBoxElement,true);
                        eElementEventArgs.IsCtrlKey=true;
                        sectionEditRegion1.OnSelectElement(eElementEventArgs);
                    }
                }
            }
        }


        /// <summary>
        /// Looks the element up by name in this section's list, passing the section name as well.
        /// </summary>
        public object OnSelectElement(string sElementName,bool bType)
        {
            return this._ElementList.SelectElement(sElementName,bType,this.Name );
        }

        public int GetSectionHeight()
        {
            // Returns the title height plus the content height, with one extra pixel when there is
            // content. For example, content 100 gives 121, and an empty region gives just the
            // title height of 20.
            int i=sectionEditRegion1.GetSectionEditHeight();
            if(i!=0)
                i++;
            return sectionTitle1.Height+i;

        }

        public void AddElement(object oElement)
        {
            this._ElementList.Add(oElement);
        }

        private void sectionEditRegion1_AddElementEvent(object sender, System.EventArgs e)
        {
            // Unlike the select and insert-type handlers, these pass the original sender through
            // unchanged.
            if(this.AddElementEvent!=null)
                AddElementEvent(sender,e);
        }

        private void sectionEditRegion1_DeleteElementEvent(object sender, System.EventArgs e)
        {
            if(this.DeleteElementEvent !=null)
                DeleteElementEvent(sender,e);
        }

        private void sectionEditRegion1_CutElementEvent(object sender, System.EventArgs e)
        {
            if(this.CutElementEvent !=null)
                CutElementEvent(sender,e);
        }

        private void sectionEditRegion1_CopyElementEvent(object sender, System.EventArgs e)
        {
            if(this.CopyElementEvent !=null)
                CopyElementEvent(sender,e);
        }

        private void sectionEditRegion1_PlasterElementEvent(object sender, System.EventArgs e)
        {
            // Paste reads the shared static copy buffer, which must be a DataSet with an
            // "ElementList" table and a "GridColumnElement" table. Nothing happens when the buffer
            // is empty.
            if (ElementList.CopyElementList!= null)
            {
                DataSet dsElementList=(DataSet)ElementList.CopyElementList;

                DataTable dt=dsElementList.Tables ["ElementList"];
                DataTable dtGridColumnElement=dsElementList.Tables ["GridColumnElement"];
                int iMinX=0;
                int iMinY=0;
                int dValueX=0;
                int dValueY=0;
                int rowscount=dt.Rows.Count;
                TemplateStructure oTemplateStructure=new TemplateStructure();
                // The anchor is the smallest X and the smallest Y over all rows, in any order.
                // Example: rows (10,50) and (40,30) give an anchor of (10,30).
                for(int i=0;i<rowscount;i++)
                {
                    DataRow dr=dt.Rows[i];
                    // ElementType must parse as an integer, or the paste fails.
                    int iElementType=int.Parse (dr["ElementType"].ToString());
                    // Line elements store their position as StartNodeX/StartNodeY, and all other
                    // types store it as LocationX/LocationY. The paste fails with a parse
                    // exception if the matching column is empty or not an integer.
                    if(iElementType==(int)ElementList.Element.Line)
                    {
                        if(i==0)
                        {
                            iMinX=int.Parse (dr["StartNodeX"].ToString());
                            iMinY=int.Parse (dr["StartNodeY"].ToString());
                        }
                        else
                        {
                            if(iMinY>=int.Parse (dr["StartNodeY"].ToString()))
                                iMinY=int.Parse (dr["StartNodeY"].ToString());
                            if(iMinX>int.Parse (dr["StartNodeX"].ToString()))
                                iMinX=int.Parse (dr["StartNodeX"].ToString());
                        }

                    }else 
                    {
                        if(i==0)
                        {
                            iMinX=int.Parse (dr["LocationX"].ToString());
                            iMinY=int.Parse (dr["LocationY"].ToString());
                        }
                        else
                        {
                            if(iMinY>=int.Parse (dr["LocationY"].ToString()))
                                iMinY=int.Parse (dr["LocationY"].ToString());
                            if(iMinX>int.Parse (dr["LocationX"].ToString()))
                                iMinX=int.Parse (dr["LocationX"].ToString());
                        }
                    }
                }

                // The shift moves the anchor onto the stored mouse-down point. For example, a
                // press at (50,60) with anchor (10,30) gives a shift of (40,30), so the top-left
                // element lands at the press point and the others keep their relative positions.
                dValueX=this.iElementX-iMinX;
                dValueY=this.iElementY-iMinY;


                int iElementCount=this._ElementList.Count;
                for(int i=0;i<rowscount;i++)
                {
                    DataRow dr=dt.Rows[i];
                    // The original section name is saved, the row is pointed at this section while
                    // the new element is built, and the name is then restored. This leaves the
                    // shared buffer unchanged for later pastes into other sections.
                    oTemplateStructure.SectionName =dr["SectionName"].ToString().Trim() ;
                    dr["SectionName"]=this.Name ;
                    object  oElement=oTemplateStructure.GetNewElement(dr,this,dValueX,dValueY,dtGridColumnElement);
                    this.AddElement(oElement);
                    dr["SectionName"]=oTemplateStructure.SectionName ;
                    // Here the sender is the new element itself.
                    if(this.AddElementEvent !=null)
                        AddElementEvent(oElement,e);
                    ElementList.ElementEventArgs eElementEventArgs=new ElementList.ElementEventArgs(oElement,true);	
                    // The first pasted element is sent without the Ctrl flag and the rest with it,
                    // so the pasted elements end up selected together, as with a click followed by
                    // Ctrl-clicks.
                    if(i==0)
                        eElementEventArgs.IsCtrlKey=false;
                    else
                        eElementEventArgs.IsCtrlKey=true;
                    eElementEventArgs.OccurEvent=true;
                    OnSelectElement(eElementEventArgs);
                }
                // The region's height is recomputed after all elements are added, and listeners
                // are then told that the minimal height may have changed.
                sectionEditRegion1.ChangeSectionEditHeight();
                if(this.SectionMinimalHeightChanged !=null)
                    SectionMinimalHeightChanged(this,e);
            }
        }

        private void sectionEditRegion1_SelectAllElementEvent(object sender, System.EventArgs e)
        {
            if(this.SelectAllElementEvent !=null)
                SelectAllElementEvent(this,e);

        }
        public void FrontOperation()
        {
            sectionEditRegion1.FrontOperation();
        }
        public void BachOperation()
        {
            sectionEditRegion1.BachOperation();
        }

        private void mAttribute_Click(object sender, System.EventArgs e)
        {
            // The dialog edits the SectionAttribute instance, so a height change applies to this
            // section at once. The dialog is modal and is disposed after it closes.
            AttributeDialog attributeDialog=new AttributeDialog();
            attributeDialog.SelectedObject=_SectionAttribute;
            attributeDialog.Text=  this.sectionTitle1.Text +"属性";
            attributeDialog.ShowDialog();
            attributeDialog.Dispose();
        }

    }

    /// <summary>
    /// Section属性类
    /// </summary>
    public class SectionAttribute
    {
        /// <summary>
        /// Set by the Section constructor. Height throws if it is still null.
        /// </summary>
        private Section _Section;

        private int _Height;

        public SectionAttribute()
        {
        }

        [Browsable( false ),DefaultValue(0)]
            [Description("Section"),Category("设计")]
        public Section Section
        {
            get
            {
                return _Section;
            }
            set
            {
                _Section = value;
            }
        }

        [Browsable( true ),DefaultValue(0)]
            [Description("高"),Category("布局")]
        public int Height
        {
            get
            {
                // Reports the height without the 20-pixel title. For example, a 240-pixel section
                // reads as 220.
                return Section.Height-20;
            }
            set
            {
                // Clamps the height so the edit area never becomes smaller than its content. If
                // GetSectionHeight is 121, a value of 150 gives a section height of 170, while a
                // value of 80 falls below the 101-pixel content and gives 121.
                if(Section.GetSectionHeight()-20<=value)
                    Section.Height =value + 20;
                else
                    Section.Height =Section.GetSectionHeight();
            }
        }

    }
}
