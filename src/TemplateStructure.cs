/*
 * Converts a report template between its live designer objects (a Sections tree of Section and
 * element objects) and a DataSet of four string-typed tables: ReportTemplate, Sections,
 * ElementList and GridColumnElement. Export builds the empty schema with CreateTemplateStructure
 * and writes one ReportTemplate row. It then writes one row per section or element, and each
 * grid's columns go to GridColumnElement keyed by section name and grid name. Input reads the
 * tables back in the same order (page settings, then section sizes, then elements), using
 * GetNewElement to rebuild each element and GetNewGridColumnElement to refill each grid's columns
 * by that key. The SectionName field is shared state: the string overload of GetNewElement sets
 * it, and while it is non-empty it replaces each grid's own section name in that column lookup.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.Reporting.Basics.Cartography;

namespace ZENLEREX.Win.Reporting.Basics
{
    /// <summary>
    /// 模版结构
    /// class TemplateStructure  
    /// </summary>
    /// <remarks>
    /// 打印模版设计/获取模版数据操作
    /// </remarks>
    public class TemplateStructure
    {
        /// <summary>
        /// 区域名称
        /// </summary>
        public string SectionName=string.Empty;

        /// <summary>
        /// 构造函数
        /// TemplateStructure()  
        /// </summary>
        public TemplateStructure()
        {
        }

        /// <summary>
        /// 报表模版设计数据集为Xml数据文件
        /// Export(Sections sSections)
        /// </summary>
        /// <param name="sSections">报表基本区域</param>
        public DataSet Export(Sections sSections)
        {
            // The schema is built first, so every table named below exists and every column that
            // is left unset falls back to its DefaultValue when the row is added.
            DataSet ds;
            ds=CreateTemplateStructure();

            DataTable dtTemplateFormat;
            DataRow drTemplateFormat;

            // Tables are found by name, so these names must match the ones given in
            // CreateTemplateStructure and the two table builders; a mismatched name would make the
            // lookup return null.
            DataTable dtSections=ds.Tables["Sections"];
            DataRow drSections;
            DataTable dtElementList=ds.Tables["ElementList"];

            //gird控件的column的dataTable
            DataTable dtGridColumns=ds.Tables["GridColumnElement"];
            DataRow drElementList;

            //报表模版设计格式属性
            ReportTemplateAttribute rtAttribute=sSections.ReportTemplateAttribute;

            //模版格式
            dtTemplateFormat=ds.Tables["ReportTemplate"];
            // Only one ReportTemplate row is written, and Input reads only Rows[0]. Every column
            // is a string column, so an enum cast such as (int)DetailsFillType is stored as
            // digits. For example, a value of 0 becomes "0", and Enum.Parse turns those digits
            // back into the enum on load.
            drTemplateFormat=dtTemplateFormat.NewRow();
            drTemplateFormat["DetailsFillType"]=(int)rtAttribute.DetailsFillType;
            drTemplateFormat["DetailsFixedRows"]=rtAttribute.DetailsFixedRows;
            drTemplateFormat["DetailsDataSource"]=rtAttribute.DetailsDataSource;
            // PaperName, height and width are all stored. Input can then build a custom PaperSize
            // from the numbers when no paper size on the default printer carries the same name.
            // Sizes and margins are in the hundredths of an inch used by System.Drawing.Printing.
            drTemplateFormat["PaperName"]=rtAttribute.PageSettings.PaperSize.PaperName;
            drTemplateFormat["PaperHeight"]=rtAttribute.PageSettings.PaperSize.Height;
            drTemplateFormat["PaperWidth"]=rtAttribute.PageSettings.PaperSize.Width;
            drTemplateFormat["MarginTop"]=rtAttribute.PageSettings.Margins.Top;
            drTemplateFormat["MarginBottom"]=rtAttribute.PageSettings.Margins.Bottom;
            drTemplateFormat["MarginLeft"]=rtAttribute.PageSettings.Margins.Left;
            drTemplateFormat["MarginRight"]=rtAttribute.PageSettings.Margins.Right;
            drTemplateFormat["Landscape"]=rtAttribute.PageSettings.Landscape;
            drTemplateFormat["Overprint"]=rtAttribute.Overprint;
            drTemplateFormat["BindLine"]=(int)rtAttribute.BindLine;
            drTemplateFormat["DetailsTemplateCurrentlyGrid"]=rtAttribute.DetailsTemplateCurrentlyGrid;
            drTemplateFormat["LinkPrint"]=rtAttribute.LinkPrint;
            // The three grouping values are always written here. Input reads them only when their
            // columns exist, so a ReportTemplate table without them still loads, with grouping
            // off.
            drTemplateFormat["GroupingPrint"]=rtAttribute.GroupingPrint;
            drTemplateFormat["GroupPageHeaderDataSource"]=rtAttribute.GroupPageHeaderDataSource;
            drTemplateFormat["GroupingConnection"]=rtAttribute.GroupingConnection;

            dtTemplateFormat.Rows.Add(drTemplateFormat);

            //获取所有元素
            ArrayList arElements=sSections.SelectAllElement(true);

            //字符串转换对象
            Section sSection;
            //遍历枚举，分别取出section和board对象的属性值
            foreach(object oObject in arElements)
            {
                // The exact-type test sends only objects whose runtime type is Section to the
                // Sections table. Every other entry, including any type derived from Section, goes
                // to GetElementInfo, which needs it to be a BaseElement whose Section is a
                // Section.
                if(oObject.GetType()==typeof(Section))
                {
                    sSection=oObject as Section;
                    drSections=dtSections.NewRow();
                    drSections["Name"]=sSection.Name;
                    drSections["Employ"]=sSection.Employ;
                    drSections["SectionType"]=(int)sSection.Type;
                    drSections["Height"]=sSection.Height;
                    // EditRegionHeight and SectionType are saved, but when Input restores a
                    // section it applies only Employ and Height from this row.
                    drSections["EditRegionHeight"]=sSection.EditRegionHeight;

                    dtSections.Rows.Add(drSections);
                }
                else
                {
                    // GetElementInfo fills the row before it is added, and for a grid it first
                    // adds the column rows to dtGridColumns. The column rows therefore come before
                    // their grid's row, which does not matter because loading finds them with a
                    // Select on grid name and section name.
                    drElementList=dtElementList.NewRow();
                    //获取元素信息和GridColumn控件的dataTable
                    GetElementInfo(oObject,drElementList,dtGridColumns);

                    dtElementList.Rows.Add(drElementList);
                }

            }

            // The DataSet is returned without AcceptChanges, so every row in it is still in the
            // Added state.
            return ds;
        }


        /// <summary>
        /// 报表模版设计数据集为Xml数据文件
        /// GetElementInfo(object oObj,DataRow drElement,DataTable dtGridColumnElement)  
        /// </summary>
        /// <param name="oObj">报表控件</param>
        /// <param name="drElement">控件向数据库插入的元素</param>
        /// <param name="dtGridColumnElement">Grid控件的columns</param>
        public void GetElementInfo(object oObj,DataRow drElement,DataTable dtGridColumnElement)
        {
            #region
            // The as-cast gives null for an object that is not a BaseElement, and the next line
            // would then throw. Section must be set and be a Section, because its Name becomes the
            // row's SectionName. Input uses that name to find the section that receives the
            // element again.
            BaseElement beElement=oObj as BaseElement;

            drElement["Name"]=beElement.Name;
            drElement["SectionName"]=((Section)beElement.Section).Name;           
            drElement["OverprintPaint"]=beElement.OverprintPaint;
            drElement["Visible"]=beElement.Visible;

            // beObj is null for elements that are not a BoxElement, and it is used only inside the
            // type check below.
            BoxElement beObj=oObj as BoxElement;
            MemoryStream ms;
            byte[] imageBytes;

            // Layout, colour, border, image, font and spacing values are common to every
            // BoxElement, so they are written once, before the type-specific branches. For other
            // elements these columns keep the table defaults set in
            // CreateElementTemplateStructure.
            if(oObj is BoxElement)
            {
                
                drElement["LocationX"]=beObj.Location.X;
                drElement["LocationY"]=beObj.Location.Y;
                drElement["SizeHeight"]=beObj.Size.Height;
                drElement["SizeWidth"]=beObj.Size.Width;
                // Colours go through GetColorString as ARGB integers in text. For example,
                // Color.Black gives "-16777216", and GetNewElement reverses this with
                // Color.FromArgb(int.Parse(...)).
                drElement["BackColor"]=GetColorString(beObj.BackColor);
                drElement["BorderColor"]=GetColorString(beObj.BorderColor);
                drElement["BorderWidth"]=beObj.BorderWidth;
                drElement["TopLineStyle"]=(int)beObj.TopLineStyle;
                drElement["BottonLineStyle"]=(int)beObj.BottonLineStyle;
                drElement["LeftLineStyle"]=(int)beObj.LeftLineStyle;
                drElement["RightLineStyle"]=(int)beObj.RightLineStyle;
                // With no image, the Image column stays empty because it has no default, and
                // GetNewElement takes an empty value to mean no image.
                if(beObj.Image != null)
                {
                    // The image is saved in its own RawFormat and stored as Base64 text, because
                    // the column holds strings; GetNewElement decodes the text back into a Bitmap.
                    ms=new MemoryStream();
                    beObj.Image.Save(ms,beObj.Image.RawFormat);
                    imageBytes=ms.GetBuffer();
                    drElement["Image"]=Convert.ToBase64String(imageBytes);
                }
                drElement["TextColor"]=GetColorString(beObj.TextColor);
                drElement["Alignment"]=(int)beObj.Alignment;
                drElement["AlignmentLine"]=(int)beObj.AlignmentLine;
                // Only the font name, size and four style flags are stored. GetNewElement rebuilds
                // the Font from exactly these values, so no other Font setting is kept in the
                // template.
                drElement["FontName"]=beObj.Font.Name;
                drElement["FontSize"]=beObj.Font.Size;
                drElement["FontStrikeout"]=beObj.Font.Strikeout;
                drElement["FontItalic"]=beObj.Font.Italic;
                drElement["FontUnderline"]=beObj.Font.Underline;
                drElement["FontBold"]=beObj.Font.Bold;
                drElement["NoWrap"]=beObj.NoWrap;
                drElement["SpacingTop"]=beObj.SpacingTop;
                drElement["SpacingBotton"]=beObj.SpacingBotton;
                drElement["SpacingLeft"]=beObj.SpacingLeft;
                drElement["SpacingRight"]=beObj.SpacingRight;
            }

            // The four branches below use exact type tests. Each sets ElementType, the value
            // GetNewElement switches on to choose which class to build when the row is loaded.
            if(oObj.GetType()==typeof(LineElement))
            {
                drElement["ElementType"]=(int)ElementList.Element.Line;

                LineElement leElement=oObj as LineElement;
                drElement["StartNodeX"]=leElement.StartNode.X;
                drElement["StartNodeY"]=leElement.StartNode.Y;
                drElement["EndNodeX"]=leElement.EndNode.X;
                drElement["EndNodeY"]=leElement.EndNode.Y;
                // LineType and LineStyle are enum values stored as integers, and LineColor uses
                // the same ARGB text as the box colours.
                drElement["LineType"]=(int)leElement.Type;
                drElement["LineColor"]=GetColorString(leElement.LineColor);
                drElement["LineWidth"]=leElement.LineWidth;
                drElement["LineStyle"]=(int)leElement.LineStyle;
            }

            // Text and LabelElementType are the only values specific to labels; everything else a
            // label needs was written in the BoxElement block above.
            if(oObj.GetType()==typeof(LabelElement))
            {
                drElement["ElementType"]=(int)ElementList.Element.Label;

                LabelElement leElement=oObj as LabelElement;
                drElement["Text"]=leElement.Text;
                drElement["LabelElementType"]=(int)leElement.Type;
            }

            // The DataSource column is shared with grid rows, and ElementType decides which class
            // reads it back. The field's format, money and end-page flags are restored only for
            // Field rows.
            if(oObj.GetType()==typeof(FieldElement))
            {
                drElement["ElementType"]=(int)ElementList.Element.Field;

                FieldElement feElement=oObj as FieldElement;
                drElement["FieldElementType"]=(int)feElement.Type;
                drElement["DataSource"]=feElement.DataSource;
                drElement["FieldName"]=feElement.FieldName;
                drElement["DataType"]=(int)feElement.DataType;
                drElement["DataFormat"]=feElement.DataFormat;
                drElement["MoneyMajuscule"]=feElement.MoneyMajuscule;
                drElement["InEndPagePaintData"]=feElement.InEndPagePaintData;                                                                                                         
                // ZeroClear is written as bool text ("True" or "False"), and GetNewElement reads
                // it back with Convert.ToBoolean, which accepts those strings.
                drElement["ZeroClear"]=feElement.ZeroClear.ToString();
            }

            // A grid's columns do not fit in one ElementList row. GetGridColumnElementInfo
            // therefore writes one GridColumnElement row per column, keyed by this grid's name and
            // its section's name.
            if(oObj.GetType()==typeof(GirdElement))
            {
                drElement["ElementType"]=(int)ElementList.Element.Grid;

                //****GridColumn信息放在另外一个DataTable中
                GirdElement geElement=oObj as GirdElement;
                drElement["Rows"]=geElement.Rows;
                drElement["RowsHeight"]=geElement.RowsHeight;
                drElement["DataSource"]=geElement.DataSource;
                drElement["AutoGrid"]=geElement.AutoGrid;


                GetGridColumnElementInfo(geElement,dtGridColumnElement);
            }
            #endregion
        }

        /// <summary>
        /// 报表模版设计数据集为Xml数据文件
        /// </summary>
        /// <param name="gGirdElement">grid控件</param>
        /// <param name="dtGridColumnElement">gridColumn控件的dataTable</param>
        public void GetGridColumnElementInfo(GirdElement gGirdElement,DataTable dtGridColumnElement)
        {
            DataRow drGridColumn;
            // The foreach casts each item of Columns to GirdColumnElement, so an item of any other
            // type throws InvalidCastException here.
            foreach(GirdColumnElement gcElement in gGirdElement.Columns)
            {
                drGridColumn=dtGridColumnElement.NewRow(); 

                // SectionName together with GridName is the key that GetNewGridColumnElement
                // selects on. Grid names must therefore be unique within a section for each grid
                // to get its own columns back on load.
                drGridColumn["SectionName"]=((Section)gGirdElement.Section).Name;
                drGridColumn["GridName"]=gGirdElement.Name;
                drGridColumn["Name"]=gcElement.Name;
                drGridColumn["Alignment"]=(int)gcElement.Alignment;
                drGridColumn["AlignmentLine"]=(int)gcElement.AlignmentLine;
                drGridColumn["DataFormat"]=gcElement.DataFormat;
                drGridColumn["DataType"]=(int)gcElement.DataType;
                drGridColumn["FieldName"]=gcElement.FieldName;
                drGridColumn["InEndPagePaintData"]=gcElement.InEndPagePaintData;
                drGridColumn["MoneyMajuscule"]=gcElement.MoneyMajuscule;
                // The column's Type is stored under FieldElementType, the same column name that
                // field elements use in ElementList.
                drGridColumn["FieldElementType"]=(int)gcElement.Type;
                drGridColumn["Width"]=gcElement.Width;
                // ZeroClear and AllowMerging are stored as bool text. The OverprintPaint and
                // Visible columns of this table are not set here and take their defaults.
                drGridColumn["ZeroClear"]=gcElement.ZeroClear;
                drGridColumn["TextRow1"]=gcElement.TextRow1;
                drGridColumn["TextRow2"]=gcElement.TextRow2;
                drGridColumn["TextRow3"]=gcElement.TextRow3;
                drGridColumn["AllowMerging"]=gcElement.AllowMerging;
                
                dtGridColumnElement.Rows.Add(drGridColumn);
            }

        }


        /// <summary>
        /// 报表模版设计Xml数据文件转为数据集
        /// Input(DataSet dsTemplate,Sections sSections)
        /// </summary>
        /// <param name="dsTemplate"></param>
        /// <param name="sSections"></param>
        public void Input(DataSet dsTemplate,Sections sSections)
        {
            // Each table is optional: every part of this method checks its table for null. A
            // DataSet without a table leaves that part of sSections as it was.
            DataTable dtReportTemplate=dsTemplate.Tables["ReportTemplate"];

            if(dtReportTemplate != null && dtReportTemplate.Rows.Count > 0)
            {
                // Only the first row is read; Export writes exactly one.
                DataRow drReportTemplate=dtReportTemplate.Rows[0];
                // Enum.Parse accepts the stored digits, so for example "0" maps to the
                // DetailsFillType member whose value is 0. An empty value throws.
                Enums.PrintDetailsFillType pdftType
                    =(Enums.PrintDetailsFillType)Enum.Parse(typeof(Enums.PrintDetailsFillType),
                    drReportTemplate["DetailsFillType"].ToString());

                // int.Parse and bool.Parse throw on empty or malformed text, so each column read
                // here without a Contains check must exist and hold a value. For rows made by
                // Export, the table defaults ensure this.
                int iDetailsFixedRows=int.Parse(drReportTemplate["DetailsFixedRows"].ToString());
                string strDetailsDataSource=drReportTemplate["DetailsDataSource"].ToString();
                bool bDetailsTemplateCurrentlyGrid=
                    bool.Parse(drReportTemplate["DetailsTemplateCurrentlyGrid"].ToString());

                bool overprint=bool.Parse(drReportTemplate["Overprint"].ToString());

                bool linkPrint=bool.Parse(drReportTemplate["LinkPrint"].ToString());

                Enums.BindLineType blType=
                    (Enums.BindLineType)Enum.Parse(typeof(Enums.BindLineType),
                    drReportTemplate["BindLine"].ToString());

                string strPaperName=drReportTemplate["PaperName"].ToString();
                int iPaperHeight=int.Parse(drReportTemplate["PaperHeight"].ToString());
                int iPaperWidth=int.Parse(drReportTemplate["PaperWidth"].ToString());

                // The custom size is the fallback. PaperSize takes the width before the height, so
                // with the A4 defaults this becomes new PaperSize("A4", 827, 1169).
                PaperSize psPaperSize=new PaperSize(strPaperName,iPaperWidth,iPaperHeight);
                // A new PrintDocument lists the paper sizes of the default printer. A size whose
                // PaperName equals the stored name replaces the fallback, and because the loop
                // never breaks, the last match wins.
                PrintDocument pd= new PrintDocument();
                IEnumerator enumerator =pd.PrinterSettings.PaperSizes.GetEnumerator();
                while(enumerator.MoveNext())
                {
                    if (((PaperSize)enumerator.Current).PaperName==strPaperName)
                        psPaperSize=(PaperSize)enumerator.Current;
                }

                //页边距
                int imarginTop=int.Parse(drReportTemplate["MarginTop"].ToString());
                int imarginBottom=int.Parse(drReportTemplate["MarginBottom"].ToString());
                int imarginLeft=int.Parse(drReportTemplate["MarginLeft"].ToString());
                int imarginRight=int.Parse(drReportTemplate["MarginRight"].ToString());

                // Margins are built from the four stored values. With the defaults, every side is
                // 50, which is half an inch in hundredths.
                Margins marginsMargins=new Margins();
                marginsMargins.Top=imarginTop;
                marginsMargins.Bottom=imarginBottom;
                marginsMargins.Left=imarginLeft;
                marginsMargins.Right=imarginRight;

                //横向打印
                bool bLandscape=bool.Parse(drReportTemplate["Landscape"].ToString());

                // A fresh PageSettings is filled and assigned as a whole, so the template's
                // earlier page settings are replaced, not edited.
                PageSettings psPageSettings=new PageSettings();
                psPageSettings.Landscape=bLandscape;
                psPageSettings.PaperSize=psPaperSize;
                psPageSettings.Margins=marginsMargins;

                //是否分组打印
                bool bGroupingPrint = false;
                // These three reads are guarded by Columns.Contains, so a table without the
                // grouping columns loads with grouping off and two empty strings. The two text
                // values are also trimmed.
                if(drReportTemplate.Table.Columns.Contains("GroupingPrint"))
                    bGroupingPrint = bool.Parse(drReportTemplate["GroupingPrint"].ToString());

                string sGroupPageHeaderDataSource=string.Empty;
                if(drReportTemplate.Table.Columns.Contains("GroupPageHeaderDataSource"))
                    sGroupPageHeaderDataSource= drReportTemplate["GroupPageHeaderDataSource"].ToString().Trim();

                string sGroupingConnection=string.Empty;
                if(drReportTemplate.Table.Columns.Contains("GroupingConnection"))
                    sGroupingConnection= drReportTemplate["GroupingConnection"].ToString().Trim();


                //把数据装载入对应的属性中
                ReportTemplateAttribute rtAttribute=sSections.ReportTemplateAttribute;
                // All values are parsed above before any is assigned here, so a parse failure
                // leaves the attribute object unchanged.
                rtAttribute.DetailsFillType=pdftType;
                rtAttribute.DetailsFixedRows=iDetailsFixedRows;
                rtAttribute.DetailsDataSource=strDetailsDataSource;
                rtAttribute.DetailsTemplateCurrentlyGrid=bDetailsTemplateCurrentlyGrid;
                rtAttribute.PageSettings=psPageSettings;
                rtAttribute.Overprint=overprint;
                rtAttribute.BindLine=blType;
                rtAttribute.LinkPrint=linkPrint;
                rtAttribute.GroupingPrint=bGroupingPrint;
                rtAttribute.GroupPageHeaderDataSource=sGroupPageHeaderDataSource;
                rtAttribute.GroupingConnection=sGroupingConnection;

                sSections.ReportTemplateAttribute=rtAttribute;
            }

            // Sections are matched by Name against the existing tree. Rows cannot add sections;
            // they can only edit sections that are already there.
            DataTable dtSections=dsTemplate.Tables["Sections"];
            if(dtSections != null)
            {
                foreach(DataRow drSections in dtSections.Rows)
                {
                    // Employ and Height are parsed before the lookup, so a row with bad values
                    // throws even when no section of that name exists.
                    string sName=drSections["Name"].ToString();
                    bool employ=bool.Parse(drSections["Employ"].ToString());
                    int iHeight=int.Parse(drSections["Height"].ToString());
                    //区域类型
                    string strSectionType=drSections["SectionType"].ToString();

                    Section sFindSection=
                        (Section)CommonFunction.FindControl(sSections,sName);

                    // Sections that are not found are not created, and their rows are skipped. Only
                    // Employ and Height of existing sections are restored; SectionType and
                    // EditRegionHeight are read or saved but not applied.
                    if(sFindSection != null)
                    {
                        sFindSection.Employ=employ;
                        sFindSection.Height=iHeight;
                    }
                }
            }

            // Elements are processed after every section has its Employ and Height, in table
            // order. Nothing here removes elements already present in a section.
            DataTable dtElementList=dsTemplate.Tables["ElementList"];

            //gird控件的column的dataTable
            DataTable dtGridColumnElement=dsTemplate.Tables["GridColumnElement"];

            // sSection caches the last section found, so a run of rows with the same SectionName
            // needs only one FindControl call.
            Section sSection=null;

            if(dtElementList != null)
            {
                foreach(DataRow drElement in dtElementList.Rows)
                {
                    string sSectionName=drElement["SectionName"].ToString();

                    // The section is looked up again only when the name changes. For example, rows
                    // in section1, section1 and section3 cause two FindControl calls.
                    if(sSection == null || sSection.Name!=sSectionName)
                        sSection=(Section)CommonFunction.FindControl(sSections,sSectionName);

                    // An element whose SectionName matches no section is skipped, like its section
                    // row above.
                    if(sSection != null)
                        sSection.AddElement(GetNewElement(drElement,sSection,0,0,dtGridColumnElement));
                }
            }
        }

        /// <summary>
        /// 报表模版设计Xml数据文件转为数据集
        /// </summary>
        /// <param name="drElement">数据文件中元素数据</param>
        /// <param name="sSectionName">元素存放的区域名称</param>
        /// <param name="MoveLocationX">X,Y控件相对定位坐标</param>
        /// <param name="MoveLocationY">X,Y控件相对定位坐标</param>
        /// <param name="dtGridColumnElement">gridColumn控件的dataTable</param>
        /// <returns>对象</returns>
        public object GetNewElement(DataRow drElement,string sSectionName,
            int MoveLocationX,int MoveLocationY,DataTable dtGridColumnElement)
        {
            // This overload builds an element without a section object, so the field tells
            // GetNewGridColumnElement which section name to match grid columns by. The field keeps
            // its value afterwards. Later grid loads on this instance, including through Input,
            // also match by it until it is reset to empty.
            this.SectionName=sSectionName;

            // A null section is passed on, so elements built this way have no Section, and field
            // elements get no dsDataSource.
            object sSection=null;

            return GetNewElement(drElement,sSection,MoveLocationX,MoveLocationY,dtGridColumnElement);
        }

        /// <summary>
        /// 报表模版设计Xml数据文件转为数据集
        /// GetNewElement(DataRow drElement,object sSection,
        /// int MoveLocationX,int MoveLocationY,DataTable dtGridColumnElement)
        /// </summary>
        /// <param name="drElement">数据文件中元素数据</param>
        /// <param name="sSection">元素所在区域</param>
        /// <param name="MoveLocationX">X,Y控件相对定位坐标</param>
        /// <param name="MoveLocationY">X,Y控件相对定位坐标</param>
        /// <param name="dtGridColumnElement">gridColumn控件的dataTable</param>
        /// <returns></returns>
        public object GetNewElement(DataRow drElement,object sSection,
            int MoveLocationX,int MoveLocationY,DataTable dtGridColumnElement)
        {
            string strName=drElement["Name"].ToString();
            string strSectionName = drElement["SectionName"].ToString();
            // ElementType decides which branch runs. Enum.Parse turns its digits into an
            // ElementList.Element value and throws on an empty value.
            string strElementType=drElement["ElementType"].ToString();

            // OverprintPaint and Visible apply to every element type, so they are read before the
            // type branches.
            bool bOverprintPaint=bool.Parse(drElement["OverprintPaint"].ToString());
            bool bVisible=bool.Parse(drElement["Visible"].ToString());

            ElementList.Element beType;

            beType=(ElementList.Element)(Enum.Parse(typeof(ElementList.Element),strElementType));

            // A line has no box: only its two end points, its line settings and the common flags
            // are read for it.
            if(beType==ElementList.Element.Line)
            {
                // The Move offsets shift both ends by the same amount. For example, StartNodeX 10
                // with MoveLocationX 5 gives 15, and Input passes 0 and 0 so positions load
                // unchanged.
                int iStartNodeX=int.Parse(drElement["StartNodeX"].ToString())+MoveLocationX;
                int iStartNodeY=int.Parse(drElement["StartNodeY"].ToString())+MoveLocationY;
                int iEndNodeX=int.Parse(drElement["EndNodeX"].ToString())+MoveLocationX;
                int iEndNodeY=int.Parse(drElement["EndNodeY"].ToString())+MoveLocationY;

                LineElement.LineType ltType=
                    (LineElement.LineType)
                    Enum.Parse(typeof(LineElement.LineType),drElement["LineType"].ToString());

                // Colours are the ARGB integers written by GetColorString, and int.Parse accepts
                // negative values such as -16777216.
                Color LineColor=
                    Color.FromArgb(int.Parse(drElement["LineColor"].ToString()));

                float fLineWidth=
                    float.Parse(drElement["LineWidth"].ToString());

                BaseElement.BorderLineStyle LineStyle=
                    (BaseElement.BorderLineStyle)
                    Enum.Parse(typeof(BaseElement.BorderLineStyle),
                    drElement["LineStyle"].ToString());

                Point startNode=new Point(iStartNodeX,iStartNodeY);
                Point endNode=new Point(iEndNodeX,iEndNodeY);
                LineElement leElement=new LineElement(startNode,endNode);
                leElement.Name=strName;
                leElement.Section=sSection;
                leElement.LineColor=LineColor;
                leElement.LineWidth=fLineWidth;
                leElement.Type=ltType;
                leElement.LineStyle=LineStyle;
                leElement.OverprintPaint=bOverprintPaint;
                leElement.Visible=bVisible;

                return leElement;
            }
            else if(beType==ElementList.Element.Label ||
                beType==ElementList.Element.Field ||
                beType==ElementList.Element.Grid
                )
            {
                // Label, field and grid rows all carry the BoxElement columns, so these are read
                // once here. Only the location is shifted by the Move offsets; the size is not.
                int iLocationX=int.Parse(drElement["LocationX"].ToString())+MoveLocationX;
                int iLocationY=int.Parse(drElement["LocationY"].ToString())+MoveLocationY;
                int iSizeHeight=int.Parse(drElement["SizeHeight"].ToString());
                int iSizeWidth=int.Parse(drElement["SizeWidth"].ToString());

                Point locationPoint=new Point(iLocationX,iLocationY);
                Size sizeSize=new Size(iSizeWidth,iSizeHeight);

                Color BackColor=Color.FromArgb(int.Parse(drElement["BackColor"].ToString()));
                Color BorderColor=Color.FromArgb(int.Parse(drElement["BorderColor"].ToString()));

                float BorderWidth=float.Parse(drElement["BorderWidth"].ToString());

                Color TextColor=Color.FromArgb(int.Parse(drElement["TextColor"].ToString()));

                BaseElement.BorderLineStyle TopLineStyle=(BaseElement.BorderLineStyle)
                    (Enum.Parse(typeof(BaseElement.BorderLineStyle),drElement["TopLineStyle"].ToString()));
                BaseElement.BorderLineStyle BottonLineStyle=(BaseElement.BorderLineStyle)
                    (Enum.Parse(typeof(BaseElement.BorderLineStyle),drElement["BottonLineStyle"].ToString()));

                BaseElement.BorderLineStyle LeftLineStyle=(BaseElement.BorderLineStyle)
                    (Enum.Parse(typeof(BaseElement.BorderLineStyle),drElement["LeftLineStyle"].ToString()));
                BaseElement.BorderLineStyle RightLineStyle=(BaseElement.BorderLineStyle)
                    (Enum.Parse(typeof(BaseElement.BorderLineStyle),drElement["RightLineStyle"].ToString()));

                // Image is optional. An empty value, including a DBNull that ToString turns into
                // an empty string, leaves the image null. Otherwise the Base64 text is decoded and
                // a Bitmap is made from the stream. GDI+ needs that stream kept open for the
                // Bitmap's lifetime, so it is not disposed here.
                Image imImage=null;
                MemoryStream ms;
                if (drElement["Image"].ToString() != string.Empty) 
                {
                    ms= 
                        new MemoryStream(Convert.FromBase64String(drElement["Image"].ToString()));
                    imImage = new Bitmap(ms);
                }
                // The alignment columns hold StringAlignment values as digits, so the table
                // defaults 0 and 1 give Near and Center.
                StringAlignment alAlignment =
                    (StringAlignment)Enum.Parse(typeof(StringAlignment),drElement["Alignment"].ToString());
                StringAlignment alAlignmentLine=(StringAlignment)
                    Enum.Parse(typeof(StringAlignment),drElement["AlignmentLine"].ToString());

                string FontName=drElement["FontName"].ToString();
                float FontSize=float.Parse(drElement["FontSize"].ToString());

                bool bFontStrikeout=bool.Parse(drElement["FontStrikeout"].ToString());
                bool bFontItalic=bool.Parse(drElement["FontItalic"].ToString());
                bool bFontBold=bool.Parse(drElement["FontBold"].ToString());
                bool bFontUnderline=bool.Parse(drElement["FontUnderline"].ToString());

                // new FontStyle() is Regular, which is 0, and each true flag ORs in its style. For
                // example, italic and bold both true give Italic|Bold.
                FontStyle fsFontStyle=new FontStyle();
                if(bFontStrikeout)
                    fsFontStyle=fsFontStyle|FontStyle.Strikeout;
                if(bFontItalic)
                    fsFontStyle=fsFontStyle|FontStyle.Italic;
                if(bFontBold)
                    fsFontStyle=fsFontStyle|FontStyle.Bold;
                if(bFontUnderline)
                    fsFontStyle=fsFontStyle|FontStyle.Underline;

                // The font is rebuilt from the stored name, size and style alone, and the Font
                // constructor's default unit, points, applies to the size.
                Font fFont=new Font(FontName,FontSize,fsFontStyle);

                bool bNoWrap=bool.Parse(drElement["NoWrap"].ToString());

                int iSpacingTop=int.Parse(drElement["SpacingTop"].ToString());
                int iSpacingBotton=int.Parse(drElement["SpacingBotton"].ToString());
                int iSpacingLeft=int.Parse(drElement["SpacingLeft"].ToString());
                int iSpacingRight=int.Parse(drElement["SpacingRight"].ToString());

                // A label gets every box value read above, plus its Text and LabelElementType.
                if(beType==ElementList.Element.Label)
                {
                    string strText=drElement["Text"].ToString();
                    Enums.LabelElementType letType=(Enums.LabelElementType)
                        Enum.Parse(typeof(Enums.LabelElementType),
                        drElement["LabelElementType"].ToString());

                    LabelElement leElement=new LabelElement(locationPoint,sizeSize);
                    leElement.Name=strName;
                    leElement.BackColor=BackColor;
                    leElement.BorderColor=BorderColor;
                    leElement.BorderWidth=BorderWidth;
                    leElement.TextColor=TextColor;
                    leElement.TopLineStyle=TopLineStyle;
                    leElement.BottonLineStyle=BottonLineStyle;
                    leElement.LeftLineStyle=LeftLineStyle;
                    leElement.RightLineStyle=RightLineStyle;
                    leElement.Image=imImage;
                    leElement.Alignment=alAlignment;
                    leElement.AlignmentLine=alAlignmentLine;
                    leElement.Font=fFont;
                    leElement.NoWrap=bNoWrap;
                    leElement.SpacingTop=iSpacingTop;
                    leElement.SpacingBotton=iSpacingBotton;
                    leElement.SpacingLeft=iSpacingLeft;
                    leElement.SpacingRight=iSpacingRight;
                    leElement.Text=strText;
                    leElement.Type=letType;
                    leElement.OverprintPaint=bOverprintPaint;
                    leElement.Visible=bVisible;

                    leElement.Section=sSection;
                    return leElement;
                }
                else if(beType==ElementList.Element.Field)
                {
                    Enums.FieldElementType fetType=(Enums.FieldElementType)
                        Enum.Parse(typeof(Enums.FieldElementType),
                        drElement["FieldElementType"].ToString());

                    string strDataSource=drElement["DataSource"].ToString();
                    string strFieldName=
                        drElement["FieldName"].ToString();

                    Enums.FieldElementDataType fedtType=(Enums.FieldElementDataType)
                        Enum.Parse(typeof(Enums.FieldElementDataType),
                        drElement["DataType"].ToString());

                    string strDataFormat=drElement["DataFormat"].ToString();

                    bool bMoneyMajuscule=bool.Parse(drElement["MoneyMajuscule"].ToString());

                    bool bInEndPagePaintData=bool.Parse(drElement["InEndPagePaintData"].ToString());

                    // ZeroClear is read with Convert.ToBoolean, which takes the "True" or "False"
                    // text that Export writes. The column default of true covers rows where it was
                    // never set.
                    bool bZeroClear=Convert.ToBoolean(drElement["ZeroClear"]);

                    FieldElement feElement=new FieldElement(locationPoint,sizeSize);
                    feElement.Type=fetType;
                    feElement.Name=strName;
                    feElement.BackColor=BackColor;
                    feElement.BorderColor=BorderColor;
                    feElement.BorderWidth=BorderWidth;
                    feElement.TextColor=TextColor;
                    feElement.TopLineStyle=TopLineStyle;
                    feElement.BottonLineStyle=BottonLineStyle;
                    feElement.LeftLineStyle=LeftLineStyle;
                    feElement.RightLineStyle=RightLineStyle;
                    feElement.Image=imImage;
                    feElement.Alignment=alAlignment;
                    feElement.AlignmentLine=alAlignmentLine;
                    feElement.Font=fFont;
                    feElement.NoWrap=bNoWrap;
                    feElement.SpacingTop=iSpacingTop;
                    feElement.SpacingBotton=iSpacingBotton;
                    feElement.SpacingLeft=iSpacingLeft;
                    feElement.SpacingRight=iSpacingRight;
                    feElement.DataSource=strDataSource;
                    feElement.FieldName=strFieldName;
                    feElement.DataType=fedtType;
                    feElement.DataFormat=strDataFormat;
                    feElement.OverprintPaint=bOverprintPaint;
                    feElement.Visible=bVisible;
                    feElement.MoneyMajuscule=bMoneyMajuscule;

                    feElement.InEndPagePaintData=bInEndPagePaintData;
                    feElement.ZeroClear=bZeroClear;

                    feElement.Section=sSection;
                        
                    // When a section object is given, the field shares that section's
                    // dsDataSource. Through the string overload sSection is null, and dsDataSource
                    // is left as the constructor set it.
                    if(sSection != null)
                        feElement.dsDataSource=((Section)sSection).dsDataSource;

                    return feElement;
                }
                else if(beType==ElementList.Element.Grid)
                {
                    int iRows=int.Parse(drElement["Rows"].ToString());
                    int iRowsHeight=int.Parse(drElement["RowsHeight"].ToString());
                    string strDataSource=drElement["DataSource"].ToString();
                
                    bool bAutoGrid = bool.Parse(drElement["AutoGrid"].ToString());
                    
                    // The grid's Section and Name are set before GetNewGridColumnElement runs,
                    // because that method selects column rows by grid name and section name.
                    GirdElement geElement=new GirdElement(locationPoint);
                    geElement.Section=sSection;
                    geElement.Name=strName;
                    geElement.DataSource=strDataSource;
                    geElement.Rows=iRows;
                    geElement.RowsHeight=iRowsHeight;
                    geElement.BackColor=BackColor;
                    geElement.BorderColor=BorderColor;
                    geElement.BorderWidth=BorderWidth;
                    geElement.Font=fFont;
                    geElement.NoWrap=bNoWrap;
                    geElement.OverprintPaint=bOverprintPaint;
                    geElement.TextColor=TextColor;
                
                    geElement.AutoGrid = bAutoGrid;

                    // Columns are attached after the grid's other properties are set; a null
                    // column table attaches none.
                    GetNewGridColumnElement(geElement,dtGridColumnElement);

                    return geElement;
                }
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Grid控件的Column添加
        /// void GetNewGridColumnElement(GirdElement gGirdElement,DataTable dtGridColumnElement)  
        /// </summary>
        /// <param name="gGirdElement">grid控件</param>
        /// <param name="dtGridColumnElement">gridColumn控件的dataTable</param>
        private void GetNewGridColumnElement(GirdElement gGirdElement,DataTable dtGridColumnElement)
        {
            // A null column table is allowed and simply adds no columns.
            if(dtGridColumnElement == null)
                return;

            string strName=gGirdElement.Name;
            string strSectionName;

            // This picks the section name for the match. A non-empty SectionName field, set by the
            // string overload of GetNewElement, always wins; otherwise the grid's own section name
            // is used. With no section and an empty field, rows are matched against an empty
            // section name.
            if(gGirdElement.Section == null || this.SectionName!=string.Empty  )
                strSectionName=this.SectionName;
            else
                strSectionName=((Section)gGirdElement.Section).Name;

            DataTable dtSelect=dtGridColumnElement;
            // Single quotes are doubled to suit the DataTable filter syntax. For example, grid a'b
            // in section4 gives GridName='a''b' and SectionName='section4', and a null name
            // becomes empty.
            DataRow[] drResult=dtSelect.Select(string.Concat("GridName='",(strName ?? string.Empty).Replace("'","''"),
                "' and SectionName='",(strSectionName ?? string.Empty).Replace("'","''"),"'"));

            string strGName;
            string strTextRow1;
            string strTextRow2;
            string strTextRow3;

            int iWidth;
            Enums.FieldElementType fetType;
            string strFieldName;
            Enums.FieldElementDataType fedtType;
            string strDataFormat;
            bool bMoneyMajuscule;
            bool bInEndPagePaintData;
            bool bZeroClear;
            bool bAllowMerging;
            StringAlignment alAlignment;
            StringAlignment alAlignmentLine;

            GirdColumnElement gcGridColumnElement;
            // Rows from Select with no sort come back in table order, so the columns are rebuilt
            // in the order they were saved.
            foreach(DataRow drGridColumn in drResult)
            {
                strGName
                    =drGridColumn["Name"].ToString();
                strTextRow1
                    =drGridColumn["TextRow1"].ToString();
                strTextRow2
                    =drGridColumn["TextRow2"].ToString();
                strTextRow3
                    =drGridColumn["TextRow3"].ToString();
                // Width, the enum columns and every bool flag except AllowMerging are parsed
                // without guards, so each must hold a value. Rows added by
                // CreateDetailsTemplateCurrentlyGrid get these values from the column defaults
                // when they do not set them.
                iWidth
                    =int.Parse(drGridColumn["Width"].ToString());
                fetType
                    =(Enums.FieldElementType)Enum.Parse(typeof(Enums.FieldElementType),
                    drGridColumn["FieldElementType"].ToString());
                strFieldName
                    =drGridColumn["FieldName"].ToString();
                fedtType
                    =(Enums.FieldElementDataType)Enum.Parse(typeof(Enums.FieldElementDataType),
                    drGridColumn["DataType"].ToString());
                strDataFormat
                    =drGridColumn["DataFormat"].ToString();
                bMoneyMajuscule
                    =bool.Parse(drGridColumn["MoneyMajuscule"].ToString());

                bInEndPagePaintData=bool.Parse(drGridColumn["InEndPagePaintData"].ToString());

                bZeroClear=bool.Parse(drGridColumn["ZeroClear"].ToString());

                // AllowMerging is optional. A missing column or an empty cell gives false, as
                // happens for the header rows from CreateDetailsTemplateCurrentlyGrid, which never
                // set it.
                bAllowMerging=false;
                if(drGridColumn.Table.Columns.Contains("AllowMerging") && drGridColumn["AllowMerging"].ToString()!=string.Empty)
                    bAllowMerging = bool.Parse(drGridColumn["AllowMerging"].ToString());

                alAlignment
                    =(StringAlignment)Enum.Parse(typeof(StringAlignment),
                    drGridColumn["Alignment"].ToString());
                alAlignmentLine
                    =(StringAlignment)Enum.Parse(typeof(StringAlignment),
                    drGridColumn["AlignmentLine"].ToString());

                gcGridColumnElement=new GirdColumnElement();
                gcGridColumnElement.Name=strGName;
                gcGridColumnElement.Type=fetType;
                gcGridColumnElement.FieldName=strFieldName;
                gcGridColumnElement.DataType=fedtType;
                gcGridColumnElement.DataFormat=strDataFormat;
                gcGridColumnElement.MoneyMajuscule=bMoneyMajuscule;
                gcGridColumnElement.InEndPagePaintData=bInEndPagePaintData;
                gcGridColumnElement.ZeroClear=bZeroClear;
                gcGridColumnElement.TextRow1=strTextRow1;
                gcGridColumnElement.TextRow2=strTextRow2;
                gcGridColumnElement.TextRow3=strTextRow3;
                gcGridColumnElement.Width=iWidth;
                gcGridColumnElement.Alignment=alAlignment;
                gcGridColumnElement.AlignmentLine=alAlignmentLine;
                gcGridColumnElement.AllowMerging = bAllowMerging;

                // Each matched row is appended as a new column. Nothing here clears Columns first,
                // so calling this twice for one grid adds its columns twice.
                gGirdElement.Columns.Add(gcGridColumnElement);
            }
        }

        /// <summary>
        /// 返回颜色字符串
        /// string GetColorString(Color _Color)
        /// </summary>
        /// <param name="_Color">颜色值</param>
        /// <returns>颜色字符串</returns>
        private string GetColorString(Color _Color)
        {
            // ToArgb packs alpha, red, green and blue into one int, so opaque colours come out
            // negative; for example, Color.Black gives -16777216. Color.FromArgb(int) unpacks the
            // same value on load.
            return _Color.ToArgb().ToString();
        }

        /// <summary>
        /// 新的模版数据集
        /// CreateTemplateStructure()  
        /// </summary>
        /// <returns>模版数据集</returns>
        public DataSet CreateTemplateStructure()
        {
            // Every column here is added by name only, so each is a string column, and
            // DefaultValue is what a new row holds until it is overwritten. Export leaves some
            // columns unset for some element types, and these defaults keep Input's parsing from
            // failing on them.
            DataSet dsRpt=new DataSet();
            DataTable dtTemplateFormat=new DataTable("ReportTemplate");

            //使object.属性==字符串属性
            dtTemplateFormat.Columns.Add("DetailsFillType");
            //false:ReportTemplateAttribute.PrintDetailsFillType.PrintCurrentlyDataRow
            dtTemplateFormat.Columns["DetailsFillType"].DefaultValue=0;
            //固定行数打印时
            dtTemplateFormat.Columns.Add("DetailsFixedRows");
            dtTemplateFormat.Columns["DetailsFixedRows"].DefaultValue=10;
            dtTemplateFormat.Columns.Add("DetailsDataSource");
            dtTemplateFormat.Columns.Add("DetailsTemplateCurrentlyGrid");
            dtTemplateFormat.Columns["DetailsTemplateCurrentlyGrid"].DefaultValue=false;

            dtTemplateFormat.Columns.Add("PaperName");
            // The default paper name is A4; the height and width below are its size, and Input
            // uses them when no installed paper has a matching name.
            dtTemplateFormat.Columns["PaperName"].DefaultValue="A4";
            dtTemplateFormat.Columns.Add("PaperHeight");
            //1/100 inch
            dtTemplateFormat.Columns["PaperHeight"].DefaultValue=1169;
            dtTemplateFormat.Columns.Add("PaperWidth");
            dtTemplateFormat.Columns["PaperWidth"].DefaultValue=827;
            dtTemplateFormat.Columns.Add("MarginTop");
            // The four margins default to 50 each, which Input puts straight into a Margins
            // object.
            dtTemplateFormat.Columns["MarginTop"].DefaultValue=50;
            dtTemplateFormat.Columns.Add("MarginBottom");
            dtTemplateFormat.Columns["MarginBottom"].DefaultValue=50;
            dtTemplateFormat.Columns.Add("MarginLeft");
            dtTemplateFormat.Columns["MarginLeft"].DefaultValue=50;
            dtTemplateFormat.Columns.Add("MarginRight");
            dtTemplateFormat.Columns["MarginRight"].DefaultValue=50;
            dtTemplateFormat.Columns.Add("Landscape");
            dtTemplateFormat.Columns["Landscape"].DefaultValue=false;
            dtTemplateFormat.Columns.Add("Overprint");
            dtTemplateFormat.Columns["Overprint"].DefaultValue=false;
            dtTemplateFormat.Columns.Add("BindLine");

            //none
            dtTemplateFormat.Columns["BindLine"].DefaultValue=0;
            dtTemplateFormat.Columns.Add("LinkPrint");
            dtTemplateFormat.Columns["LinkPrint"].DefaultValue=false;

            //分组打印方式
            dtTemplateFormat.Columns.Add("GroupingPrint");
            dtTemplateFormat.Columns["GroupingPrint"].DefaultValue =false;

            //分组页头的数据源
            dtTemplateFormat.Columns.Add("GroupPageHeaderDataSource");
            //分组打印的连接字段
            dtTemplateFormat.Columns.Add("GroupingConnection");

            // The tables are added in a fixed order, but Export, Input and
            // CreateDetailsTemplateCurrentlyGrid all find them by name, not by index.
            dsRpt.Tables.Add(dtTemplateFormat);

            // Employ and SectionType have no default, so Export must set them. Input's bool.Parse
            // on Employ needs a value in every Sections row.
            DataTable dtSections=new DataTable("Sections");
            dtSections.Columns.Add("Name");
            dtSections.Columns.Add("Employ");
            dtSections.Columns.Add("SectionType");
            dtSections.Columns.Add("Height");
            dtSections.Columns["Height"].DefaultValue=20;
            dtSections.Columns.Add("EditRegionHeight");
            dtSections.Columns["EditRegionHeight"].DefaultValue=0;

            dsRpt.Tables.Add(dtSections);

            //报表元素控件table
            dsRpt.Tables.Add(CreateElementTemplateStructure());

            // GridColumnElement is added last, and its rows are linked to grid rows only through
            // the GridName and SectionName values.
            dsRpt.Tables.Add(CreateGridColumnElementTemplateStructure());

            return dsRpt;
        }

        /// <summary>
        /// 报表控件的数据表结果
        /// CreateElementTemplateStructure()  
        /// </summary>
        /// <returns>报表控件的数据表结果</returns>
        public DataTable CreateElementTemplateStructure()
        {
            // One flat table holds every element type: common columns first, then the box, line,
            // label, field and grid columns. A row uses only the columns of its type, and the rest
            // keep these defaults or stay empty.
            DataTable dtElement=new DataTable("ElementList");
            dtElement.Columns.Add("ElementType");
            dtElement.Columns.Add("Name");
            dtElement.Columns.Add("SectionName");
            dtElement.Columns.Add("OverprintPaint");
            dtElement.Columns["OverprintPaint"].DefaultValue=false;
            dtElement.Columns.Add("Visible");
            dtElement.Columns["Visible"].DefaultValue=true;

            // With these box defaults, a label or field row that lacks layout values loads at 0,0
            // with a size of 0 by 0.
            dtElement.Columns.Add("LocationX");
            dtElement.Columns["LocationX"].DefaultValue=0;
            dtElement.Columns.Add("LocationY");
            dtElement.Columns["LocationY"].DefaultValue=0;

            dtElement.Columns.Add("SizeHeight");
            dtElement.Columns["SizeHeight"].DefaultValue=0;
            dtElement.Columns.Add("SizeWidth");
            dtElement.Columns["SizeWidth"].DefaultValue=0;

            //backColor为白色
            dtElement.Columns.Add("BackColor");
            dtElement.Columns["BackColor"].DefaultValue=16777215;
            //BorderColor为黑色
            dtElement.Columns.Add("BorderColor");
            dtElement.Columns["BorderColor"].DefaultValue=-16777216;
            dtElement.Columns.Add("BorderWidth");
            dtElement.Columns["BorderWidth"].DefaultValue=1;

            dtElement.Columns.Add("TopLineStyle");
            dtElement.Columns["TopLineStyle"].DefaultValue=1;
            dtElement.Columns.Add("BottonLineStyle");
            dtElement.Columns["BottonLineStyle"].DefaultValue=1;
            dtElement.Columns.Add("LeftLineStyle");
            dtElement.Columns["LeftLineStyle"].DefaultValue=1;
            dtElement.Columns.Add("RightLineStyle");
            dtElement.Columns["RightLineStyle"].DefaultValue=1;

            // Image has no default, and an empty cell is read as no image.
            dtElement.Columns.Add("Image");

            //TextColor 为黑色
            dtElement.Columns.Add("TextColor");
            dtElement.Columns["TextColor"].DefaultValue=-16777216;
            dtElement.Columns.Add("Alignment");
            dtElement.Columns["Alignment"].DefaultValue=0;
            dtElement.Columns.Add("AlignmentLine");
            dtElement.Columns["AlignmentLine"].DefaultValue=1;

            dtElement.Columns.Add("FontName");
            // The default font name is given as it stands, with a size of 9, and both go into new
            // Font in GetNewElement.
            dtElement.Columns["FontName"].DefaultValue="宋体";
            dtElement.Columns.Add("FontSize");
            dtElement.Columns["FontSize"].DefaultValue=9;

            dtElement.Columns.Add("FontStrikeout");
            dtElement.Columns["FontStrikeout"].DefaultValue=false;
            dtElement.Columns.Add("FontItalic");
            dtElement.Columns["FontItalic"].DefaultValue=false;
            dtElement.Columns.Add("FontUnderline");
            dtElement.Columns["FontUnderline"].DefaultValue=false;
            dtElement.Columns.Add("FontBold");
            dtElement.Columns["FontBold"].DefaultValue=false;
            //不换行布局
            dtElement.Columns.Add("NoWrap");
            dtElement.Columns["NoWrap"].DefaultValue=true;

            dtElement.Columns.Add("SpacingTop");
            dtElement.Columns["SpacingTop"].DefaultValue=1;
            dtElement.Columns.Add("SpacingBotton");
            dtElement.Columns["SpacingBotton"].DefaultValue=0;
            dtElement.Columns.Add("SpacingLeft");
            dtElement.Columns["SpacingLeft"].DefaultValue=0;
            dtElement.Columns.Add("SpacingRight");
            dtElement.Columns["SpacingRight"].DefaultValue=0;

            //线对象
            dtElement.Columns.Add("StartNodeX");
            // The line columns have no defaults, so a line row relies on GetElementInfo setting
            // all eight of them; int.Parse and float.Parse in GetNewElement fail on an empty
            // value.
            dtElement.Columns.Add("StartNodeY");
            dtElement.Columns.Add("EndNodeX");
            dtElement.Columns.Add("EndNodeY");
            dtElement.Columns.Add("LineType");

            dtElement.Columns.Add("LineColor");
            dtElement.Columns.Add("LineWidth");
            dtElement.Columns.Add("LineStyle");

            //文本对象
            dtElement.Columns.Add("Text");
            // Text has no default and may stay empty; LabelElementType defaults to 0.
            dtElement.Columns.Add("LabelElementType");
            dtElement.Columns["LabelElementType"].DefaultValue=0;

            //字段对象
            dtElement.Columns.Add("FieldElementType");
            dtElement.Columns["FieldElementType"].DefaultValue=0;

            // DataSource is shared by field rows and grid rows.
            dtElement.Columns.Add("DataSource");
            dtElement.Columns.Add("FieldName");
            dtElement.Columns.Add("DataType");
            dtElement.Columns["DataType"].DefaultValue=0;//strDataType 放到此DataTable中为int类型
            dtElement.Columns.Add("DataFormat");

            //人民币
            dtElement.Columns.Add("MoneyMajuscule");
            dtElement.Columns["MoneyMajuscule"].DefaultValue=false;

            dtElement.Columns.Add("InEndPagePaintData");
            dtElement.Columns["InEndPagePaintData"].DefaultValue=false;
            dtElement.Columns.Add("ZeroClear");
            // ZeroClear defaults to true, stored as text that Convert.ToBoolean reads back.
            dtElement.Columns["ZeroClear"].DefaultValue=true;

            //Grid对象
            dtElement.Columns.Add("Rows");
            // Grid defaults are one row of height 20 and AutoGrid true.
            // CreateDetailsTemplateCurrentlyGrid treats grid rows with AutoGrid true as generated
            // grids that it may rename or remove.
            dtElement.Columns["Rows"].DefaultValue=1;
            dtElement.Columns.Add("RowsHeight");
            dtElement.Columns["RowsHeight"].DefaultValue=20;

            dtElement.Columns.Add("AutoGrid");
            dtElement.Columns["AutoGrid"].DefaultValue=true;

            return dtElement;
        }

        /// <summary>
        /// 栅格列表数据表
        /// CreateGridColumnElementTemplateStructure()  
        /// </summary>
        /// <returns>栅格列表数据表</returns>
        public DataTable CreateGridColumnElementTemplateStructure()
        {
            // Each row is one column of one grid, found by GridName together with SectionName.
            DataTable dtGridColumn=new DataTable("GridColumnElement");

            //添加以用来索引每个Grid
            dtGridColumn.Columns.Add("GridName");

            dtGridColumn.Columns.Add("Name");
            dtGridColumn.Columns.Add("SectionName");
            dtGridColumn.Columns.Add("OverprintPaint");
            dtGridColumn.Columns["OverprintPaint"].DefaultValue=false;
            dtGridColumn.Columns.Add("Visible");
            dtGridColumn.Columns["Visible"].DefaultValue=true;
            dtGridColumn.Columns.Add("Width");
            dtGridColumn.Columns["Width"].DefaultValue=50;
            dtGridColumn.Columns.Add("Alignment");
            dtGridColumn.Columns["Alignment"].DefaultValue=0;
            dtGridColumn.Columns.Add("AlignmentLine");
            dtGridColumn.Columns["AlignmentLine"].DefaultValue=1;
            dtGridColumn.Columns.Add("FieldElementType");
            dtGridColumn.Columns["FieldElementType"].DefaultValue=0;
            dtGridColumn.Columns.Add("FieldName");
            dtGridColumn.Columns.Add("DataType");
            dtGridColumn.Columns["DataType"].DefaultValue=0;//strDataType 放到此DataTable中为int类型
            dtGridColumn.Columns.Add("DataFormat");

            //人民币
            dtGridColumn.Columns.Add("MoneyMajuscule");
            dtGridColumn.Columns["MoneyMajuscule"].DefaultValue=false;

            dtGridColumn.Columns.Add("InEndPagePaintData");
            dtGridColumn.Columns["InEndPagePaintData"].DefaultValue=false;
            dtGridColumn.Columns.Add("ZeroClear");
            dtGridColumn.Columns["ZeroClear"].DefaultValue=true;

            dtGridColumn.Columns.Add("TextRow1");
            dtGridColumn.Columns.Add("TextRow2");
            dtGridColumn.Columns.Add("TextRow3");

            // AllowMerging has no default, and an empty cell is read as false on load.
            dtGridColumn.Columns.Add("AllowMerging");

            return dtGridColumn;
        }

        /// <summary>
        /// 细节信息的详细控件集合
        /// CreateDetailsTemplateCurrentlyGrid(DataSet dsReportTemplate,DataTable dtGrid,
        ///  int iFixRows,int iFixRowHeight,int iDataRowHeight)
        /// </summary>
        /// <param name="dsReportTemplate">模板的数据表集</param>
        /// <param name="dtGrid">栅格列表数据表</param>
        /// <param name="iFixRows">固定行</param>
        /// <param name="iFixRowHeight">固定行高度</param>
        /// <param name="iDataRowHeight">数据行高度</param>
        /// <returns>细节信息的详细控件集合</returns>
        public DataSet CreateDetailsTemplateCurrentlyGrid(DataSet dsReportTemplate,DataTable dtGrid,
            int iFixRows,int iFixRowHeight,int iDataRowHeight)
        {
            // The two flags record whether an auto grid has already been kept in section2 (the
            // head) and in section4 (the body). Each flag is set once, by the first matching row.
            bool bSectionHead=false;
            bool bSectionBody=false;
            DataRow drElement;
            DataTable dtElement=dsReportTemplate.Tables["ElementList"];
            // Both tables must exist, because neither lookup is checked for null before use.
            DataTable dtColumn=dsReportTemplate.Tables["GridColumnElement"];
            //添加AllowMerging列
            if(!dtColumn.Columns.Contains("AllowMerging"))
                dtColumn.Columns.Add("AllowMerging");

            //先将以前的自动Grid元素删除
            int iCounter=dtElement.Rows.Count;
            // This loop removes rows while walking forward. After RemoveAt(i), i-- makes the next
            // pass revisit index i, where the following row now sits, and iCounter-- keeps the
            // bound equal to the row count. For example, with head grids A and B in section2
            // followed by a label: A is renamed, B is removed, and the label, now at index 1, is
            // still checked.
            for(int i=0;i<iCounter;i++)
            {
                DataRow drTemp=dtElement.Rows[i];
                string strName=drTemp["Name"].ToString();
                string strSectionName=drTemp["SectionName"].ToString();
                int iHeight=int.Parse(drTemp["SizeHeight"].ToString());
                int iTop = int.Parse(drTemp["LocationY"].ToString());

                int iElementType=int.Parse(drTemp["ElementType"].ToString());
                // Only grid rows with AutoGrid true are touched; other elements and grids with
                // AutoGrid false stay as they are. The AutoGrid cell must hold bool text, which
                // its default of true supplies.
                if(iElementType==(int)ElementList.Element.Grid && bool.Parse(drTemp["AutoGrid"].ToString()))
                {
                    // && binds tighter than ||, so the test reads: (no head kept yet and the row
                    // is in section2) or (no body kept yet and the row is in section4).
                    if( !bSectionHead && strSectionName=="section2" || !bSectionBody && strSectionName=="section4" )
                    {
                        //只保留一个表头和一个表体,目前先保留第一个表头，及相应的表体
                        if(!bSectionHead && strSectionName=="section2")
                        {
                            // Renaming gives the kept grids the fixed names that the column rows
                            // added below use as GridName, so the grids and their columns match
                            // when the template is loaded.
                            drTemp["Name"]="AutoGridTableHead";
                            bSectionHead=true;
                        }

                        if(!bSectionBody && strSectionName=="section4")
                        {
                            drTemp["Name"]="AutoGridTableBody";
                            bSectionBody=true;
                        }
                        // continue skips the removal for the grid row that is kept.
                        continue;
                    }

                    // Every further auto grid in section2 or section4, and every auto grid in any
                    // other section, is removed.
                    dtElement.Rows.RemoveAt(i);
                    i--;
                    iCounter--;
                }
            }

            // dtGrid describes the columns to generate. Its ColumnId, HeaderText1 to HeaderText3,
            // FieldsName, DataFormat, ColumnWidth, DataType and ColumnAlignment columns must
            // exist, and the numeric ones must parse. Each source row produces two column rows: a
            // header row in section2 and a body row in section4.
            iCounter=dtGrid.Rows.Count;
            for(int j=0;j<iCounter;j++)
            {
                drElement=dtGrid.Rows[j];
                // drElement is reused: it first holds the source row, then each new column row in
                // turn.
                string sColumnId=drElement["ColumnId"].ToString().Trim();
                string sHeaderText1=drElement["HeaderText1"].ToString().Trim();
                string sHeaderText2=drElement["HeaderText2"].ToString().Trim();
                string sHeaderText3=drElement["HeaderText3"].ToString().Trim();
                string sFieldsName=drElement["FieldsName"].ToString().Trim();
                string sDataFormat=drElement["DataFormat"].ToString().Trim();
                int iColumnWidth=int.Parse(drElement["ColumnWidth"].ToString());
                int iDataType=int.Parse(drElement["DataType"].ToString());
                int iColumnAlignment=int.Parse(drElement["ColumnAlignment"].ToString());
                bool bAllowMerging=false;
                // A missing AllowMerging column or an empty cell in dtGrid gives false.
                if(dtGrid.Columns.Contains("AllowMerging") && drElement["AllowMerging"].ToString()!=string.Empty)
                    bAllowMerging=bool.Parse(drElement["AllowMerging"].ToString());

                // A source data type of 8 is stored as 字符型, the FieldElementDataType default;
                // every other value goes through unchanged and has to parse as a
                // FieldElementDataType when the template is loaded.
                if(iDataType == 8)
                    iDataType = (int)Enums.FieldElementDataType.字符型;

                //表头
                drElement=dtColumn.NewRow();

                // Both new rows use ColumnId as their Name, so header and body columns line up by
                // name across the two grids.
                drElement["Name"]=sColumnId;
                drElement["GridName"]="AutoGridTableHead";
                drElement["SectionName"]="section2";

                // The header row carries only the three text rows, the width and a centred
                // alignment. Its FieldName, DataType, DataFormat and AllowMerging stay at their
                // defaults or empty.
                drElement["TextRow1"]=sHeaderText1;
                drElement["TextRow2"]=sHeaderText2;
                drElement["TextRow3"]=sHeaderText3;

                drElement["Width"]=iColumnWidth;
                // Header cells are always centred. Fields that are not set, such as FieldName and
                // DataType, take the column defaults of the table.
                drElement["Alignment"]=(int)StringAlignment.Center;
                dtColumn.Rows.Add(drElement);

                //表体
                drElement=dtColumn.NewRow();

                drElement["Name"]=sColumnId;
                drElement["GridName"]="AutoGridTableBody";
                drElement["FieldName"]=sFieldsName;
                drElement["DataType"]=iDataType;
                drElement["SectionName"]="section4";

                drElement["Width"]=iColumnWidth;
                // The body alignment is copied from the source as given. It must be a
                // StringAlignment number, for example 2, for Enum.Parse to read it on load.
                drElement["Alignment"]=iColumnAlignment;
                drElement["DataFormat"]=sDataFormat;

                // AllowMerging is stored as bool text, which GetNewGridColumnElement parses back.
                drElement["AllowMerging"]=bAllowMerging;

                dtColumn.Rows.Add(drElement);
            }

            // The same DataSet is returned, edited in place. The generated grids and columns reach
            // a Sections tree only when the DataSet is passed to Input.
            return dsReportTemplate;
        }
    }
}
