/*
 * Draws report elements (lines, boxes, labels, data fields and grids) onto a GDI+ Graphics
 * surface, for both the designer and real output. PaintElement is the entry point: it sends lines
 * straight to DrawLine, grids to PaintGridElement, and other boxes to PaintBoxElement.
 * PaintGridElement breaks a grid into per-cell boxes, using CreateBoxCallRecursive to merge equal
 * header texts and GridBoxElement to build a temporary LabelElement or FieldElement for each cell.
 * The caller sets the page, section and data state before each call: page numbers, SequenceNumber
 * (the current data row), SectionType, the Overprint flag and the running-total tables. Some of
 * that state is changed while drawing: PaintCol, GridColumnsHeight, the total tables and a
 * "_Merging_" column added to the data table.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using ZENLEREX.Win.Reporting.Basics.Cartography;
using System.Drawing.Printing;
using System.IO;
using System.Drawing.Imaging;
using ZENLEREX.Win.Common;

namespace ZENLEREX.Win.Reporting.Basics
{
	/// <summary>
	/// PaintRepor 的摘要说明。
	/// </summary>
	public class PaintRepor
	{
		/// <summary>
		/// Design mode shows placeholders such as "[name]" and ignores Visible; Printer mode is the
		/// only mode in which grids are clipped to PaintPageWidth.
		/// </summary>
		private Enums.PaintReporType _ReporType;
		private int _PageNumber;
		private int _HorizontalPageNumber;
		private int _SequenceNumber;
		private DataSet _DataSource;
		/// <summary>
		/// Subtotal, ProgressiveTotal and Total are read and written only at Rows[0], in columns
		/// named by the data table name joined to the field name.
		/// </summary>
		private DataTable _Subtotal;
		private DataTable _ProgressiveTotal;
		private DataTable _Total;
		/// <summary>
		/// Compared against Section.SectionType values cast to int: Details enables per-row reads
		/// and running-total accumulation, and DetailsPageFooter enables page subtotal and
		/// progressive total fields.
		/// </summary>
		private int _SectionType;
		/// <summary>
		/// Dash pattern for dotted box borders; dotted line elements use their own DashValues
		/// instead.
		/// </summary>
		private float[] dashValues = {4,4,4,4};
		private int _AllPageNumber = 1;
		/// <summary>
		/// When false, fields marked InEndPagePaintData are blanked.
		/// </summary>
		private bool _EndPage = false;
		/// <summary>
		/// When set, backgrounds, images, borders and plain label text are drawn only for elements
		/// whose OverprintPaint is true.
		/// </summary>
		private bool _Overprint = false;
		/// <summary>
		/// Right-hand limit, in drawing units, for grid columns in Printer mode;
		/// CreateBoxCallRecursive also uses it whenever it is positive.
		/// </summary>
		private int _PaintPageWidth = 0;
		/// <summary>
		/// Index of the grid column to resume from on the next horizontal page; PaintGridElement
		/// sets it on WidthDeficit and resets it to 0 after each drawn column.
		/// </summary>
		private int _PaintCol = 0;
		public Enums.PrintDetailsFillType _DetailsFillType = Enums.PrintDetailsFillType.Auto;
		/// <summary>
		/// Row count per page in FixedRow fill mode; grid cell merging stops at each multiple of
		/// this count.
		/// </summary>
		private int _DetailsFixedRows = 0;
		/// <summary>
		/// Maps each grid column Name to a boxed int: the height accumulated by a vertical merge
		/// that is still open. Every mergeable column must have an entry before painting, because
		/// the code casts it straight to int.
		/// </summary>
		private Hashtable _GridColumnsHeight = null;
		/// <summary>
		/// Global switch; when false, single-row grid columns never merge down across records.
		/// </summary>
		private bool _GridColumnsMerging = true;

		public PaintRepor()
		{
        }
        #region 属性
        /// <summary>
        /// 输出类型
        /// </summary>
        [System.ComponentModel.Category("通用"),
        System.ComponentModel.DefaultValue(0),
        System.ComponentModel.Description("输出类型"),
        System.ComponentModel.Browsable(false)]
        public Enums.PaintReporType ReporType
        {
            get { return _ReporType; }
            set { _ReporType = value; }
        }
		/// <summary>
		/// 页码
		/// </summary>
        [System.ComponentModel.Category("打印输出"),
        System.ComponentModel.DefaultValue(0),
        System.ComponentModel.Description("页码"),
        System.ComponentModel.Browsable(false)]
        public int PageNumber
        {
            get { return _PageNumber; }
            set { _PageNumber = value; }
        }
		/// <summary>
		/// 共页数
		/// </summary>
        [System.ComponentModel.Category("打印输出"),
        System.ComponentModel.DefaultValue(1),
        System.ComponentModel.Description("共页数"),
        System.ComponentModel.Browsable(false)]
        public int AllPageNumber
        {
            get { return _AllPageNumber; }
            set { _AllPageNumber = value; }
        }
		/// <summary>
		/// 水平页码
		/// </summary>
        [System.ComponentModel.Category("打印输出"),
        System.ComponentModel.DefaultValue(0),
        System.ComponentModel.Description("水平页码"),
        System.ComponentModel.Browsable(false)]
        public int HorizontalPageNumber
        {
            get { return _HorizontalPageNumber; }
            set { _HorizontalPageNumber = value; }
		}
		/// <summary>
		/// 序号
		/// </summary>
        [System.ComponentModel.Category("打印输出"),
        System.ComponentModel.DefaultValue(0),
        System.ComponentModel.Description("序号"),
        System.ComponentModel.Browsable(false)]
        public int SequenceNumber
        {
            get { return _SequenceNumber; }
            set { _SequenceNumber = value; }
		}
		/// <summary>
		/// 数据来源
		/// </summary>
        [System.ComponentModel.Category("打印输出"),
        System.ComponentModel.Description("数据来源"),
        System.ComponentModel.Browsable(false)]
        public DataSet DataSource
        {
            get { return _DataSource; }
            set { _DataSource = value; }
        }
		/// <summary>
		/// 小计集
		/// </summary>
        [System.ComponentModel.Category("打印输出"),
        System.ComponentModel.Description("小计集"),
        System.ComponentModel.Browsable(false)]
        public DataTable Subtotal
        {
            get { return _Subtotal; }
            set { _Subtotal = value; }
		}
		/// <summary>
		/// 累计集
		/// </summary>
        [System.ComponentModel.Category("打印输出"),
        System.ComponentModel.Description("累计集"),
        System.ComponentModel.Browsable(false)]
        public DataTable ProgressiveTotal
        {
            get { return _ProgressiveTotal; }
            set { _ProgressiveTotal = value; }
		}
		/// <summary>
		/// 总计集
		/// </summary>
        [System.ComponentModel.Category("打印输出"),
        System.ComponentModel.Description("总计集"),
        System.ComponentModel.Browsable(false)]
        public DataTable Total
        {
            get { return _Total; }
            set { _Total = value; }
		}
		/// <summary>
		/// 打印时Details填充类型
		/// </summary>
        [System.ComponentModel.Category("打印输出"),
        System.ComponentModel.Description("打印时Details填充类型"),
        System.ComponentModel.Browsable(false)]
        public Enums.PrintDetailsFillType DetailsFillType
        {
            get { return _DetailsFillType; }
            set { _DetailsFillType = value; }
		}
		/// <summary>
		/// 固定行数
		/// </summary>
        [System.ComponentModel.Category("打印输出"),
        System.ComponentModel.Description("固定行数"),
        System.ComponentModel.Browsable(false)]
        public int DetailsFixedRows
        {
            get { return _DetailsFixedRows; }
            set { _DetailsFixedRows = value; }
        }
		/// <summary>
		/// SectionType
		/// </summary>
        [System.ComponentModel.Category("打印输出"),
        System.ComponentModel.Description("SectionType"),
        System.ComponentModel.Browsable(false)]
        public int SectionType
        {
            get { return _SectionType; }
            set { _SectionType = value; }
		}
		/// <summary>
		/// 最后一页
		/// </summary>
        [System.ComponentModel.Category("打印输出"),
        System.ComponentModel.Description("EndPage"),
        System.ComponentModel.Browsable(false)]
        public bool EndPage
        {
            get { return _EndPage; }
            set { _EndPage = value; }
		}
		/// <summary>
		/// 套打
		/// </summary>
        [System.ComponentModel.Category("打印输出"),
        System.ComponentModel.Description("套打"),
        System.ComponentModel.Browsable(false)]
        public bool Overprint
        {
            get { return _Overprint; }
            set { _Overprint = value; }
		}
		/// <summary>
		/// 能绘制页宽
		/// </summary>
        [System.ComponentModel.Category("打印输出"),
        System.ComponentModel.Description("能绘制页宽"),
        System.ComponentModel.Browsable(false)]
        public int PaintPageWidth
        {
            get { return _PaintPageWidth; }
            set { _PaintPageWidth = value; }
		}
		/// <summary>
		/// 当前绘制列数
		/// </summary>
        [System.ComponentModel.Category("打印输出"),
        System.ComponentModel.Description("当前绘制列数"),
        System.ComponentModel.Browsable(false)]
        public int PaintCol
        {
            get { return _PaintCol; }
            set { _PaintCol = value; }
		}
		/// <summary>
		/// 设置或获取Grid列高
		/// </summary>
        [System.ComponentModel.Category("操作"),
        System.ComponentModel.Description("Grid列高"),
        System.ComponentModel.Browsable(false)]
        public Hashtable GridColumnsHeight
        {
            get { return _GridColumnsHeight; }
            set { _GridColumnsHeight = value; }
		}
		/// <summary>
		/// 设置或获取Grid列合并
		/// </summary>
        [System.ComponentModel.Category("操作"),
        System.ComponentModel.Description("Grid列合并"),
        System.ComponentModel.Browsable(false)]
        public bool GridColumnsMerging
        {
            get { return _GridColumnsMerging; }
            set { _GridColumnsMerging = value; }
		}
        #endregion
		/// <summary>
		/// 绘制图件
		/// </summary>
		/// <param name="gGraphics">绘图表面</param>
		/// <param name="oElement">图件</param>
		/// <returns>绘制当前图形后的信息状态</returns>
		public Enums.PageSizeAdapt PaintElement(Graphics gGraphics,object oElement)
		{
			// The three ifs are nested without braces, so the else-if below belongs to the
			// LineElement test; a null element, or an invisible one outside Design mode, falls
			// through and returns Adapt.
			if(oElement != null)
			if((oElement as Cartography.BaseElement).Visible || this.ReporType == Enums.PaintReporType.Design)
			if (oElement.GetType() == typeof(Cartography.LineElement))
			{
				Cartography.LineElement _LineElement = (oElement as Cartography.LineElement);
				// The whole condition reduces to: draw unless Overprint is on, the line's
				// OverprintPaint is off and the mode is not Design.
				if (!Overprint || Overprint && _LineElement.OverprintPaint || (!Overprint || this.ReporType == Enums.PaintReporType.Design))
				{
					Pen p = new Pen(_LineElement.LineColor, _LineElement.LineWidth);
					if (_LineElement.LineStyle == Cartography.BaseElement.BorderLineStyle.DotLine) p.DashPattern = _LineElement.DashValues;
					gGraphics.DrawLine(p, _LineElement.StartNode, _LineElement.EndNode);
					p.Dispose();
				}
            }
            else if (oElement is Cartography.BoxElement)
			{
				// Grids are the only elements whose result can differ from Adapt, because a grid
				// may not fit the printable width.
				if (oElement.GetType() == typeof(Cartography.GirdElement))return this.PaintGridElement(gGraphics, oElement); 
				PaintBoxElement(gGraphics, oElement); 
			}
			return Enums.PageSizeAdapt.Adapt;
		}
		/// <summary>
		/// 绘制表格
		/// </summary>
		/// <param name="gGraphics">绘图表面</param>
		/// <param name="oElement">网格</param>
		/// <returns>绘制当前图形后的信息状态</returns>
		private Enums.PageSizeAdapt PaintGridElement(Graphics gGraphics, object oElement)
		{
			// x moves right by each column's width; iRowWidth and iNextColWidth keep their values
			// from one column to the next for CreateBoxCallRecursive.
			Cartography.GirdElement girdElement = (Cartography.GirdElement)oElement;
			int x = girdElement.Location.X;
			int iRows = girdElement.Rows;
			int iRowsHeight = girdElement.RowsHeight;
			int iNextColWidth = 0;
			int[] iRowWidth = new int[iRows];
			string[]RowTexts = new string[iRows];
			string[]NextRowTexts = new string[iRows];
			int iColumns = girdElement.Columns.Count;
			DataTable dtDataSource = null;
			if (this.DataSource != null)
			{
				// The "_Merging_" column is added to the caller's own table, so it stays in the
				// DataSource for later pages and calls.
				dtDataSource = this.DataSource.Tables[girdElement.DataSource];
				if (dtDataSource != null)
					if (!dtDataSource.Columns.Contains("_Merging_")) dtDataSource.Columns.Add("_Merging_");
			}
			
			int iDataSourceRows = 0;
			if (dtDataSource != null) iDataSourceRows = dtDataSource.Rows.Count;
			bool bCanMerge = true;
			// Restores the merge state of this record from an earlier call, for example when the
			// same row is painted again for the next horizontal page; an empty flag means merging
			// is allowed.
			if  (dtDataSource != null && this.SequenceNumber < iDataSourceRows && dtDataSource.Rows[this.SequenceNumber]["_Merging_"].ToString() != "")
				bCanMerge = bool.Parse(dtDataSource.Rows[this.SequenceNumber]["_Merging_"].ToString());

			// Starting at PaintCol skips the columns already printed on the previous horizontal
			// page, while x still starts at the grid's left edge.
			for(int i = this.PaintCol;i < iColumns;i ++)
			{
				Cartography.GirdColumnElement girdColumnElement = girdElement.Columns[i];
				int iColWidth = girdColumnElement.Width;

				if (this.ReporType == Enums.PaintReporType.Printer)
				{
					// A column wider than the space from the grid's X to the page edge can never
					// fit, so painting stops with Adapt instead of asking for another page.
					if(this.PaintPageWidth < iColWidth + girdElement.Location.X) 
						return Enums.PageSizeAdapt.Adapt;
					// Columns from i onward move to the next horizontal page: e.g. width 800, grid
					// X 50 and columns of 300 give 50+300+300 = 650 fitting and the third column
					// (650+300 > 800) returning WidthDeficit with PaintCol = 2.
					if(this.PaintPageWidth < x + iColWidth)
					{
						this.PaintCol = i;
						return Enums.PageSizeAdapt.WidthDeficit;
					}
				}
				
				string Text1 = girdColumnElement.TextRow1;
				string Text2 = girdColumnElement.TextRow2;
				string Text3 = girdColumnElement.TextRow3;
				// Single-row grids show one data record per call; multi-row grids show header text
				// stacked in up to three text rows.
				if (iRows == 1)
				if (girdColumnElement.AllowMerging && dtDataSource != null && this.GridColumnsHeight != null)
				{
					// Extends a vertical merge when the next record exists and has the same field
					// text, no column to the left has broken the merge, and the next record does
					// not begin a new fixed-row page.
					if(this.SequenceNumber < (iDataSourceRows - 1) && 
						bCanMerge && this.GridColumnsMerging &&
						dtDataSource.Rows[this.SequenceNumber][girdColumnElement.FieldName].ToString() == dtDataSource.Rows[this.SequenceNumber + 1][girdColumnElement.FieldName].ToString()
						&& (this.DetailsFillType != Enums.PrintDetailsFillType.FixedRow || (this.SequenceNumber + 1) % (this.DetailsFixedRows) != 0))
					{
						// No box is drawn now; the cell keeps growing until a record with a
						// different value closes it.
						GridColumnsHeight[girdColumnElement.Name] = (int)GridColumnsHeight[girdColumnElement.Name] + iRowsHeight;
						dtDataSource.Rows[this.SequenceNumber]["_Merging_"] =  true;
					}
					else
					{
						if(this.SequenceNumber < iDataSourceRows)
						{
							// Closes the group: with row height 20 and three equal records, the
							// height reaches 40 before the third record, so the box is drawn 40
							// above this row with height 60.
							int iOldLocationY = 0;
							if((int)GridColumnsHeight[girdColumnElement.Name] >= 0)
								iOldLocationY = (int)GridColumnsHeight[girdColumnElement.Name] * (-1);
							GridColumnsHeight[girdColumnElement.Name] = (int)GridColumnsHeight[girdColumnElement.Name] + iRowsHeight;
							GridBoxElement(girdElement,girdColumnElement,x,(int)GridColumnsHeight[girdColumnElement.Name],iColWidth,iOldLocationY,Text1,gGraphics);
							// Resets the accumulator so the next group starts fresh.
							GridColumnsHeight[girdColumnElement.Name] = 0;
							// Clearing bCanMerge makes every column to the right also close its
							// cell on this record, so merged cells never cross a break in a column
							// to their left; the row flag stores this for a repaint.
							bCanMerge = false;
							dtDataSource.Rows[this.SequenceNumber]["_Merging_"] = false;
						}
						else GridBoxElement(girdElement,girdColumnElement,x,iRowsHeight,iColWidth,0,Text1,gGraphics);
					}
				}
				else 
				{
					// Covers non-mergeable columns and grids without data or height table; the
					// column also breaks merging for the columns to its right.
					GridBoxElement(girdElement,girdColumnElement,x,iRowsHeight,iColWidth,0,Text1,gGraphics);
					bCanMerge = false;
				}
				else
				{
					// Rows past the third have no text source and get an empty string.
					for(int j = 0; j < iRows;j ++)
					{
						if (j == 0) RowTexts[j] = Text1.Trim();
						else if (j == 1) RowTexts[j] = Text2.Trim();
						else if (j == 2) RowTexts[j] = Text3.Trim();
						else RowTexts[j] = "";
						// For the last column, NextRowTexts and iNextColWidth keep the values of
						// the previous column; the last-column check in CreateBoxCallRecursive is
						// what closes its cells.
						if(i < iColumns - 1)
						{
							Cartography.GirdColumnElement girdColumnElement2 = girdElement.Columns[i + 1];
							if (j == 0) NextRowTexts[j] = girdColumnElement2.TextRow1.Trim();
							else if (j == 1) NextRowTexts[j] = girdColumnElement2.TextRow2.Trim();
							else if (j == 2) NextRowTexts[j] = girdColumnElement2.TextRow3.Trim();
							else NextRowTexts[j] = "";
							iNextColWidth = girdColumnElement2.Width;
						}
					}
							


					// Each call starts at text row 0 and works down through the rows.
					this.CreateBoxCallRecursive(iNextColWidth,iRowWidth,RowTexts,NextRowTexts,0,iRows,girdElement,girdColumnElement,x,gGraphics);
				}
				// Once a column is drawn, any later resume point comes only from a new
				// WidthDeficit.
				this.PaintCol = 0;
				x = x + iColWidth;
			}
			return Enums.PageSizeAdapt.Adapt;
		}
		/// <summary>
		/// 处理行合并创建 GridBoxElement 递归调用
		/// </summary>
		/// <param name="iNextColWidth">下一列的宽度</param>
		/// <param name="iRowWidth">行辅助集</param>
		/// <param name="sTextRow">行文本集</param>
		/// <param name="sNextTextRow">下一列的行文本集</param>
		/// <param name="iIndex">当前行</param>
		/// <param name="iRows">行数</param>
		/// <param name="_GirdElement">网格</param>
		/// <param name="_GirdColumnElement">列</param>
		/// <param name="iLocationX">横坐标</param>
		/// <param name="gGraphics">绘图表面</param>
		private void CreateBoxCallRecursive(int iNextColWidth,int[] iRowWidth, string[]sTextRow,string[]sNextTextRow,int iIndex,int iRows,Cartography.GirdElement _GirdElement,Cartography.GirdColumnElement _GirdColumnElement,int iLocationX,Graphics gGraphics)
		{
			// 确认最后一行进行返回
			if (iIndex == iRows)  return;
			// Merges down only when every row from iIndex to the bottom has the same text; with
			// texts "A","B","B" starting at row 1, rows 1 and 2 merge, while "A","A","B" from row
			// 0 handles row 0 alone.
			bool bOverMerge = false;
			int iOverMerge = iIndex;
			// The loop stops at the first text change and leaves iOverMerge at iIndex, so only one
			// row is handled in that case.
			for(int j = iIndex;j < iRows;j ++)
			{
				iOverMerge = j;
				if (j == iRows - 1)
				{
					bOverMerge = true;
					break;
				}
				if(sTextRow[j] != sTextRow[j + 1])
				{
					iOverMerge = iIndex;
					break;
				}
			}

			int iColWidth = _GirdColumnElement.Width;
			int iOldLocationY = iIndex * _GirdElement.RowsHeight;
			if (bOverMerge)
			{
				// The merged box covers rows iIndex to the bottom; its Y offset iIndex *
				// RowsHeight is relative to the grid.
				int iRowsHeight = (iRows - iIndex) * _GirdElement.RowsHeight;
				this.GridBoxElement(_GirdElement,_GirdColumnElement,iLocationX,iRowsHeight,iColWidth,iOldLocationY,sTextRow[iIndex],gGraphics);
			}
			else if (sTextRow[iOverMerge] != sNextTextRow[iOverMerge] || _GirdColumnElement.Equals(_GirdElement.Columns[_GirdElement.Columns.Count - 1])|| (this.PaintPageWidth < (iLocationX + iColWidth + iNextColWidth) && this.PaintPageWidth > 0))
			{
				// Horizontal merge: a cell whose text equals the next column's text in the same
				// row is deferred by adding its width to iRowWidth; it is drawn only when the text
				// changes, at the last column, or when the next column would pass a positive page
				// width. With widths 50 and 60 sharing a text at x = 100 and 150, the box is drawn
				// at 150-50 = 100 with width 110.
				this.GridBoxElement(_GirdElement,_GirdColumnElement,iLocationX - iRowWidth[iOverMerge],_GirdElement.RowsHeight,iColWidth + iRowWidth[iOverMerge],iOldLocationY,sTextRow[iIndex],gGraphics);
				// Resets the width accumulated for this row so the next run of equal texts starts
				// fresh.
				iRowWidth[iOverMerge] = 0;
			}
			else iRowWidth[iOverMerge] = iRowWidth[iOverMerge] + iColWidth;
			// After a downward merge the index becomes iRows, which ends the recursion.
			iIndex = iOverMerge + 1;

			this.CreateBoxCallRecursive(iNextColWidth,iRowWidth,sTextRow,sNextTextRow,iIndex,iRows,_GirdElement,_GirdColumnElement,iLocationX,gGraphics);
		}
		/// <summary>
		/// 重新处理参数，绘制文本框或字段绘制方面元素
		/// </summary>
		/// <param name="_GirdElement">网格</param>
		/// <param name="_GirdColumnElement">列</param>
		/// <param name="iLocationX">横坐标</param>
		/// <param name="iRowsHeight">行高</param>
		/// <param name="iColumnWidth">列宽</param>
		/// <param name="iLocationY">纵坐标</param>
		/// <param name="sText">文本</param>
		/// <param name="gGraphics">绘图表面</param>
		private void GridBoxElement(Cartography.GirdElement _GirdElement,Cartography.GirdColumnElement _GirdColumnElement,int iLocationX,int iRowsHeight,int iColumnWidth,int iLocationY,string sText,Graphics gGraphics)
		{
			// Copies the grid's styling and the column's data settings into a single temporary
			// element, so every cell is drawn by the same code as a free-standing box.
			string sElementName = _GirdElement.Name;
			string sDataSource = _GirdElement.DataSource;
			int iRows = _GirdElement.Rows;
			Point _Location = _GirdElement.Location;

			string sColumnElementName = _GirdColumnElement.Name;
			string sFieldName = _GirdColumnElement.FieldName.Trim();
			StringAlignment _Alignment = _GirdColumnElement.Alignment;
			StringAlignment _AlignmentLine = _GirdColumnElement.AlignmentLine;
			string sDataFormat = _GirdColumnElement.DataFormat;
			Enums.FieldElementType _Type = _GirdColumnElement.Type;
			Enums.FieldElementDataType _DataType = _GirdColumnElement.DataType;
			bool bMoneyMajuscule = _GirdColumnElement.MoneyMajuscule;
			bool binEndPagePaintData = _GirdColumnElement.InEndPagePaintData;
			bool bZeroClear = _GirdColumnElement.ZeroClear;
			Color BackColor = _GirdElement.BackColor;
			Color BorderColor = _GirdElement.BorderColor;
			float fBorderWidth = _GirdElement.BorderWidth;
			Font _Font = _GirdElement.Font;
			Color TextColor = _GirdElement.TextColor;
			bool bOverprintPaint = _GirdElement.OverprintPaint;
			bool bNoWrap = _GirdElement.NoWrap;

			// iLocationY comes in relative to the grid top and may be negative for merged data
			// cells.
			iLocationY = _Location.Y + iLocationY;

			// Only single-row grids with a field name and a data source bind to data; header cells
			// and unbound columns become labels showing sText.
			if(iRows == 1 && sFieldName != "" && sDataSource != "")
			{
				// The field reads the current SequenceNumber row; for a merged cell this is the
				// last record of the group, whose value equals the others.
				FieldElement _FieldElement = new FieldElement(new Point(iLocationX,iLocationY),new Size(iColumnWidth,iRowsHeight));
				_FieldElement.Name = sElementName + "_" + sColumnElementName;
				_FieldElement.DataSource = sDataSource;
				_FieldElement.FieldName = sFieldName;
				_FieldElement.Alignment = _Alignment;
				_FieldElement.AlignmentLine = _AlignmentLine;
				_FieldElement.DataType = _DataType;
				_FieldElement.DataFormat = sDataFormat;
				_FieldElement.Type = _Type;
				_FieldElement.BackColor = BackColor;
				_FieldElement.BorderColor = BorderColor;
				_FieldElement.BorderWidth = fBorderWidth;
				_FieldElement.Font = _Font;
				_FieldElement.TextColor = TextColor;
				_FieldElement.OverprintPaint = bOverprintPaint;
				_FieldElement.NoWrap = bNoWrap;
				_FieldElement.MoneyMajuscule = bMoneyMajuscule;
				_FieldElement.InEndPagePaintData = binEndPagePaintData;
				_FieldElement.ZeroClear = bZeroClear;
                this.PaintBoxElement(gGraphics, _FieldElement);
			}
			else
			{
				// Labels built here keep the default label type, so their text is drawn as given.
				LabelElement _LabelElement = new LabelElement(new Point(iLocationX,iLocationY),new Size(iColumnWidth,iRowsHeight));
				_LabelElement.Name = sElementName + "_" + sColumnElementName;
				_LabelElement.Text = sText;
				_LabelElement.Alignment = _Alignment;
				_LabelElement.AlignmentLine = _AlignmentLine;
				_LabelElement.BackColor = BackColor;
				_LabelElement.BorderColor = BorderColor;
				_LabelElement.BorderWidth = fBorderWidth;
				_LabelElement.Font = _Font;
				_LabelElement.TextColor = TextColor;
				_LabelElement.OverprintPaint = bOverprintPaint;
				_LabelElement.NoWrap = bNoWrap;
				this.PaintBoxElement(gGraphics, _LabelElement);
			}
		}
		/// <summary>
		/// 绘制大部分可容纳的元素
		/// </summary>
		/// <param name="gGraphics">绘图表面</param>
		/// <param name="oElement">文体件</param>
		private void PaintBoxElement(Graphics gGraphics, object oElement)
		{
			// Set only by the image data type; when set, it replaces text drawing and is disposed
			// after use.
			Image _Image = null;
			// Assumes the element derives from BoxElement; its Location, Size and styling drive
			// all the steps below.
			BoxElement _BoxElement = (oElement as BoxElement);
			// 如果套打则不绘制背景，图像及边框，只绘制文本
			if (!Overprint || (Overprint && _BoxElement.OverprintPaint))
			{
				
				// Background first, then the element's static image, then text and borders are
				// drawn over them.
				Rectangle _Rectangle = new Rectangle(_BoxElement.Location, _BoxElement.Size);
				if (_BoxElement.BackColor != Color.Transparent)
				{
					SolidBrush _SolidBrush = new SolidBrush(_BoxElement.BackColor);
					gGraphics.FillRectangle(_SolidBrush, _Rectangle);
					_SolidBrush.Dispose();
				}
				if(_BoxElement.Image != null) gGraphics.DrawImage(_BoxElement.Image, _Rectangle);
			}

			if(oElement is BoxElement)
			{
				string sText = "";
				if (oElement.GetType() == typeof(LabelElement))
				{
					LabelElement _LabelElement = (oElement as LabelElement);
					// Design mode shows the raw text for default labels and a bracketed text for
					// the others as placeholders.
					if (this.ReporType == Enums.PaintReporType.Design) 
					{
						switch (_LabelElement.Type) 
						{
						case Enums.LabelElementType.默认:
							sText = _LabelElement.Text;
							break;
						default:
							sText = "[" + _LabelElement.Text + "]";
							break;
						}
					}
					else
					{
						// The Overprint checks below affect only default and page-number labels;
						// date, operator and sequence labels always print.
						switch (_LabelElement.Type) 
						{
						case Enums.LabelElementType.默认:
							if(!Overprint || (Overprint && _LabelElement.OverprintPaint))
								sText = _LabelElement.Text;
							break;
						// With horizontal pages the number reads page-horizontal, e.g. page 3
						// split twice gives "第3-2页"; under overprint without OverprintPaint only
						// the bare number is printed.
						case Enums.LabelElementType.第N页:
							if(!Overprint || (Overprint && _LabelElement.OverprintPaint))
								if (this.HorizontalPageNumber == 0) sText = "第"+this.PageNumber.ToString()+"页";
								else sText = "第" + this.PageNumber.ToString() + "-" + this.HorizontalPageNumber.ToString() + "页";
							else
								if (this.HorizontalPageNumber == 0) sText = this.PageNumber.ToString();
								else sText = this.PageNumber.ToString() + "-" + this.HorizontalPageNumber.ToString();
							break;
						// Uses the current clock at drawing time, not a value from the data.
						case Enums.LabelElementType.操作日期:
							sText = DateTime.Now.ToString("yyyy-MM-dd");
							break;
						case Enums.LabelElementType.操作员:
							sText = StaticVariable.OperationUserName;
							break;
						// SequenceNumber is zero-based, so the first record shows 1.
						case Enums.LabelElementType.序号:
							sText = (this.SequenceNumber + 1).ToString();
							break;
						// Same layout as the page label, with AllPageNumber added to the text.
						case Enums.LabelElementType.第N页共M页:
							if(!Overprint || (Overprint && _LabelElement.OverprintPaint))
								if (this.HorizontalPageNumber == 0) sText = "第"+this.PageNumber.ToString()+"页,共"+this.AllPageNumber.ToString()+"页";
								else sText = "第" + this.PageNumber.ToString() + "-" + this.HorizontalPageNumber.ToString() + "页,共" + this.AllPageNumber.ToString() + "页";
							else
								if (this.HorizontalPageNumber == 0) sText = this.PageNumber.ToString();
								else sText = this.PageNumber.ToString() + "-" + this.HorizontalPageNumber.ToString();
							break;
						}
					}
				}
				else if (oElement.GetType() == typeof(FieldElement))
				{
					// Design mode shows "[FieldName]", or nothing for an unbound field.
					if (this.ReporType == Enums.PaintReporType.Design) 
					{
						sText = ((FieldElement)oElement).FieldName;
						if(sText != "" && sText != null)
							sText = "[" + sText + "]";
					}
					else
					{
						if (this.DataSource != null)
						{
							FieldElement _FieldElement = (oElement as FieldElement);
							// A missing table or column leaves the text empty; in the Details
							// section the row index must also be within the table.
							DataTable dtSource = this.DataSource.Tables[_FieldElement.DataSource];
							if (dtSource != null)
								// 查询列是否存在
                                if (dtSource.Columns.Contains(_FieldElement.FieldName) &&
                                    (this.SequenceNumber < dtSource.Rows.Count && this.SectionType == (int)Section.SectionType.Details ||
                                    this.SectionType != (int)Section.SectionType.Details))
                                {
                                    // Key into the total tables; for table "T" and field "Amt" it
                                    // is "TAmt".
                                    string sLastField = _FieldElement.DataSource + _FieldElement.FieldName;
                                    if (_FieldElement.Type == Enums.FieldElementType.总计)
                                    {
                                        // The first Total field computes the sum over all records
                                        // and stores it in a new Total column, so later pages
                                        // reuse the cached value; Total must have at least one
                                        // row.
                                        if (Total.Columns.Contains(sLastField)) sText = Total.Rows[0][sLastField].ToString();
                                        else if (dtSource.Columns.Contains(_FieldElement.FieldName))
                                        {
                                            // Empty cells are skipped; any other text must convert
                                            // to decimal.
                                            Decimal dSumValue = 0;  
                                            foreach(DataRow row in dtSource.Rows)
                                            {
                                                string value = row[_FieldElement.FieldName].ToString().Trim();
                                                if (value != String.Empty) dSumValue += System.Convert.ToDecimal(value);
                                            }
                                            Total.Columns.Add(sLastField);
                                            Total.Rows[0][sLastField] = dSumValue;
                                            sText = dSumValue.ToString();
                                        }
                                    }
                                    else if (this.SectionType == (int)Section.SectionType.DetailsPageFooter && _FieldElement.Type != Enums.FieldElementType.默认)
                                    {
                                        // Page subtotals and progressive totals are shown only in
                                        // the details page footer, from values gathered while
                                        // Details rows were drawn.
                                        if (_FieldElement.Type == Enums.FieldElementType.页小计)
                                        {
                                            if (this.Subtotal != null && this.Subtotal.Columns.Contains(sLastField))
                                                sText = Subtotal.Rows[0][sLastField].ToString();
                                        }
                                        else if (_FieldElement.Type == Enums.FieldElementType.累计)
                                        {
                                            if (this.ProgressiveTotal != null && this.ProgressiveTotal.Columns.Contains(sLastField))
                                                sText = ProgressiveTotal.Rows[0][sLastField].ToString();
                                        }
                                    }
                                    else if (dtSource.Columns.Contains(_FieldElement.FieldName) && this.SequenceNumber < dtSource.Rows.Count)
                                        sText = dtSource.Rows[this.SequenceNumber][_FieldElement.FieldName].ToString();

									// The text "null" is treated like an empty value and printed
									// as nothing.
									if(sText != "" && sText != "null")
									{
										switch (_FieldElement.DataType)
										{
											case Enums.FieldElementDataType.整型:
												// An empty format falls back to two decimals, so 5
												// becomes "5.00".
												if(_FieldElement.DataFormat.Trim() == "")
													sText = Decimal.Parse(sText).ToString("##0.00");
												else
												sText = Decimal.Parse(sText).ToString(_FieldElement.DataFormat);
												break;
											case Enums.FieldElementDataType.日期时间型:
												// A value that does not parse as a date is printed
												// trimmed as it stands.
												try
												{
													sText = DateTime.Parse(sText).ToString(_FieldElement.DataFormat);
												}
												catch
												{
													sText = sText.Trim();
												}
												break;
											case Enums.FieldElementDataType.数量型:
											case Enums.FieldElementDataType.单价型:
											case Enums.FieldElementDataType.金额型:
											case Enums.FieldElementDataType.小数型:
												sText = Convert.ToDecimal(sText).ToString(_FieldElement.DataFormat);
												break;
											case Enums.FieldElementDataType.布尔型:
												// Only "1" or a case-insensitive "true" prints a
												// check mark; any other value prints nothing.
												if(sText == "1" || sText.ToLower() == "true")
														sText = "√";
													else 
														sText = "";
												break;
											case Enums.FieldElementDataType.图形:
												if (sText != "")
												{
													// The field value is Base64 image data; the text
													// stays non-empty, so the image branch further down
													// draws it.
													MemoryStream stream = new MemoryStream(Convert.FromBase64String(sText));
													_Image = new Bitmap(stream);
												}
												break;
										}
											
										// Each call in the Details section adds this value once to
										// both running tables; the added value is the formatted
										// text, so rounding from DataFormat carries into the
										// totals.
										if(this.SectionType == (int)Section.SectionType.Details)
										{
											switch (_FieldElement.DataType)
											{
												case Enums.FieldElementDataType.单价型:
												case Enums.FieldElementDataType.整型:
												case Enums.FieldElementDataType.金额型:
												case Enums.FieldElementDataType.小数型:
												case Enums.FieldElementDataType.数量型:
													if(this.Subtotal != null)
														if (this.Subtotal.Columns.Contains(sLastField)) this.Subtotal.Rows[0][sLastField] = Convert.ToDecimal(this.Subtotal.Rows[0][sLastField].ToString()) + Convert.ToDecimal(sText);
													if(this.ProgressiveTotal != null)
														if (this.ProgressiveTotal.Columns.Contains(sLastField)) this.ProgressiveTotal.Rows[0][sLastField] = Convert.ToDecimal(this.ProgressiveTotal.Rows[0][sLastField].ToString()) + Convert.ToDecimal(sText);
													break;
											}
										}
										// Amount-to-Chinese conversion runs after the totals are
										// updated, since the result is no longer numeric.
										if (_FieldElement.DataType == Enums.FieldElementDataType.金额型 && sText != "" && _FieldElement.MoneyMajuscule) sText = CommonFunction.ChangeMoneyToChinese(Convert.ToDecimal(sText));
										if(_FieldElement.ZeroClear)
										{
											switch (_FieldElement.DataType)
											{
												case Enums.FieldElementDataType.单价型:
												case Enums.FieldElementDataType.整型:
												case Enums.FieldElementDataType.金额型:
												case Enums.FieldElementDataType.小数型:
												case Enums.FieldElementDataType.数量型:
													// Skipped for majuscule amounts because their text
													// can no longer be converted to a decimal.
													if (!_FieldElement.MoneyMajuscule && Convert.ToDecimal(sText) == 0) sText = ""; 
													break;
											}
										}
										// Data marked for the last page only is hidden on every
										// other page.
										if(_FieldElement.InEndPagePaintData && !this.EndPage) sText = "";
									}
									else sText = "";
								}
						}
					}
				}
				// The else below belongs to the image test, so nothing at all is drawn for empty
				// text.
				if(sText != "") 
				if(_Image == null)
				{
					// Text is inset by the four spacing values; e.g. a box 100 wide with spacing 5
					// and 5 gives 90.
					Point _Location = new Point(_BoxElement.Location.X + _BoxElement.SpacingLeft,_BoxElement.Location.Y + _BoxElement.SpacingTop);
					Size _Size = new Size(_BoxElement.Size.Width - _BoxElement.SpacingLeft - _BoxElement.SpacingRight, _BoxElement.Size.Height - _BoxElement.SpacingTop - _BoxElement.SpacingBotton);
					// When the spacing uses up the whole box the text is skipped rather than drawn
					// into an empty or negative rectangle.
					if(_Size.Width > 0 && _Size.Height > 0)
					{
						SolidBrush sb = new SolidBrush(_BoxElement.TextColor);
						StringFormat _StringFormat = new StringFormat();
						_StringFormat.Alignment = _BoxElement.Alignment;
						_StringFormat.LineAlignment = _BoxElement.AlignmentLine;
						Rectangle _Rectangle = new Rectangle(_Location, _Size);
						if (_BoxElement.NoWrap) _StringFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit; // 用普通方法LineAlignment = StringAlignment.Center时不能竖直垂直
						else _StringFormat.FormatFlags = StringFormatFlags.LineLimit; // 用普通方法LineAlignment = StringAlignment.Center时不能竖直垂直
						gGraphics.DrawString(sText, _BoxElement.Font, sb, _Rectangle, _StringFormat);
						sb.Dispose();
						_StringFormat.Dispose();
					}
				}
				else
				{
					// Images fill the whole box and ignore the spacing.
					Rectangle _Rectangle = new Rectangle(_BoxElement.Location, _BoxElement.Size);
					gGraphics.DrawImage(_Image, _Rectangle);
					_Image.Dispose();
				}
			}

			// Borders are drawn last so they sit on top of the background and the text.
			if(!Overprint || (Overprint && _BoxElement.OverprintPaint))
			{
				if (_BoxElement.TopLineStyle != BaseElement.BorderLineStyle.NoLine)
				{
					Pen p = new Pen(_BoxElement.BorderColor, _BoxElement.BorderWidth);
					// Each side picks solid or dotted on its own, but all four share BorderColor
					// and BorderWidth.
					if(_BoxElement.TopLineStyle == BaseElement.BorderLineStyle.DotLine) p.DashPattern = this.dashValues;
					Point p1 = _BoxElement.Location;
					Point p2 = new Point(_BoxElement.Location.X + _BoxElement.Size.Width,_BoxElement.Location.Y);
					gGraphics.DrawLine(p,p1,p2);
					p.Dispose();
				}
				if (_BoxElement.BottonLineStyle != BaseElement.BorderLineStyle.NoLine)
				{
					Pen p = new Pen(_BoxElement.BorderColor, _BoxElement.BorderWidth);
					if(_BoxElement.BottonLineStyle == BaseElement.BorderLineStyle.DotLine) p.DashPattern = this.dashValues;
					Point p1 = new Point(_BoxElement.Location.X,_BoxElement.Location.Y + _BoxElement.Size.Height);
					Point p2 = new Point(_BoxElement.Location.X + _BoxElement.Size.Width,_BoxElement.Location.Y + _BoxElement.Size.Height);
					gGraphics.DrawLine(p,p1,p2);
					p.Dispose();
				}
				if (_BoxElement.LeftLineStyle != BaseElement.BorderLineStyle.NoLine)
				{
					Pen p = new Pen(_BoxElement.BorderColor, _BoxElement.BorderWidth);
					if(_BoxElement.LeftLineStyle == BaseElement.BorderLineStyle.DotLine) p.DashPattern = this.dashValues;
					Point p1 = _BoxElement.Location;
					Point p2 = new Point(_BoxElement.Location.X,_BoxElement.Location.Y + _BoxElement.Size.Height);
					gGraphics.DrawLine(p,p1,p2);
					p.Dispose();
				}
				if (_BoxElement.RightLineStyle != BaseElement.BorderLineStyle.NoLine)
				{
					Pen p = new Pen(_BoxElement.BorderColor, _BoxElement.BorderWidth);
					if(_BoxElement.RightLineStyle == BaseElement.BorderLineStyle.DotLine) p.DashPattern = this.dashValues;
					Point p1 = new Point(_BoxElement.Location.X + _BoxElement.Size.Width,_BoxElement.Location.Y);
					Point p2 = new Point(_BoxElement.Location.X + _BoxElement.Size.Width,_BoxElement.Location.Y + _BoxElement.Size.Height);
					gGraphics.DrawLine(p,p1,p2);
					p.Dispose();
				}
			}
		}
	}
}
