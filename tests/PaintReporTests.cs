/*
 * Paints single elements with a PaintRepor into bitmaps and compares the pictures, mostly against
 * a plain label carrying the text the element should print. The constructor gives each test a
 * three-row Orders table of text columns, printer mode, the details section, a 300-pixel page and
 * a one-row Total table. SequenceNumber then picks the row that a field reads. The tests also
 * check what painting writes back: the sums in Total, Subtotal and ProgressiveTotal, the _Merging_
 * column added to the data, and PaintCol, the column where a grid cut off by the page width
 * resumes.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.Reporting.Basics.Cartography;

namespace ZENLEREX.Win.Reporting.Basics.Tests
{
	public class PaintReporTests
	{
		private DataSet ds = new DataSet();
		private PaintRepor paint = new PaintRepor();

		public PaintReporTests()
		{
			DataTable dt = ds.Tables.Add("Orders");
			// Columns added by name alone hold strings, so numbers and flags reach the painter as
			// text.
			foreach (string sColumn in new string[] { "Customer", "Amount", "Price", "Qty", "Day", "Paid", "Logo" })
				dt.Columns.Add(sColumn);
			// Row 0 has a value of every kind. Rows 1 and 2 add a zero amount, an unpaid flag and
			// a second customer.
			dt.Rows.Add("甲", "1234.56", "1234.5", "3.14159", "2026-12-01", "1", Logo());
			dt.Rows.Add("甲", "0", "2", "5", "", "0", "");
			dt.Rows.Add("乙", "100", "3", "1", "", "true", "");
			paint.ReporType = Enums.PaintReporType.Printer;
			paint.DataSource = ds;
			paint.SectionType = (int)Section.SectionType.Details;
			paint.PaintPageWidth = 300;
			// Total gets one row but no columns. The total field later stores its sum there under
			// OrdersAmount, the table name followed by the field name.
			paint.Total = new DataTable();
			paint.Total.Rows.Add(paint.Total.NewRow());
		}

		private static string Logo()
		{
			// A 4 by 4 red PNG in base 64, which the 图形 field turns back into an image.
			Bitmap b = new Bitmap(4, 4);
			using (Graphics g = Graphics.FromImage(b))
				g.Clear(Color.Red);
			MemoryStream ms = new MemoryStream();
			b.Save(ms, ImageFormat.Png);
			return Convert.ToBase64String(ms.ToArray());
		}

		private Bitmap Paint(params object[] elements)
		{
			Bitmap b = new Bitmap(300, 120);
			using (Graphics g = Graphics.FromImage(b))
			{
				g.Clear(Color.White);
				foreach (object oElement in elements)
					paint.PaintElement(g, oElement);
			}
			return b;
		}

		/// <summary>
		/// What a plain label with this text paints in the same box: the picture a field or a
		/// special label must give.
		/// </summary>
		private Bitmap Text(string sText)
		{
			// This is the same box Field and Label use, so equal text gives equal pixels.
			LabelElement label = new LabelElement(new Point(10, 10), new Size(200, 30));
			label.Text = sText;
			return Paint(label);
		}

		private static void Same(Bitmap expected, Bitmap actual)
		{
			// Checks every pixel and names the first one that differs.
			for (int x = 0; x < expected.Width; x++)
				for (int y = 0; y < expected.Height; y++)
					Assert.True(expected.GetPixel(x, y) == actual.GetPixel(x, y), "pixel " + x + "," + y);
		}

		private static bool Dark(Bitmap b, int x, int y)
		{
			// Brightness below one half counts as ink, so lines and text pass and white does not.
			return b.GetPixel(x, y).GetBrightness() < 0.5f;
		}

		private static FieldElement Field(string sFieldName, Enums.FieldElementDataType eDataType)
		{
			FieldElement field = new FieldElement(new Point(10, 10), new Size(200, 30));
			field.DataSource = "Orders";
			field.FieldName = sFieldName;
			field.DataType = eDataType;
			return field;
		}

		private static LabelElement Label(Enums.LabelElementType eType)
		{
			LabelElement label = new LabelElement(new Point(10, 10), new Size(200, 30));
			label.Type = eType;
			return label;
		}

		[Fact]
		public void LabelsPrintPageNumbersDateSequenceAndOperator()
		{
			paint.PageNumber = 3;
			paint.AllPageNumber = 7;
			paint.SequenceNumber = 4;
			StaticVariable.OperationUserName = "张三";

			Same(Text("第3页"), Paint(Label(Enums.LabelElementType.第N页)));
			Same(Text("第3页,共7页"), Paint(Label(Enums.LabelElementType.第N页共M页)));
			Same(Text(DateTime.Now.ToString("yyyy-MM-dd")), Paint(Label(Enums.LabelElementType.操作日期)));
			// 序号 prints SequenceNumber plus one: 4 gives 5.
			Same(Text("5"), Paint(Label(Enums.LabelElementType.序号)));
			Same(Text("张三"), Paint(Label(Enums.LabelElementType.操作员)));
			// A horizontal page number follows a hyphen: 第3-2页.
			paint.HorizontalPageNumber = 2;
			Same(Text("第3-2页"), Paint(Label(Enums.LabelElementType.第N页)));

			// In design mode the label shows its type in brackets instead of a value.
			paint.ReporType = Enums.PaintReporType.Design;
			Same(Text("[第N页]"), Paint(Label(Enums.LabelElementType.第N页)));
		}

		[Fact]
		public void FieldsFormatTheirRowValueByDataType()
		{
			// MoneyMajuscule gives the same capitals as ChangeMoneyToChinese for 1234.56.
			FieldElement money = Field("Amount", Enums.FieldElementDataType.金额型);
			money.MoneyMajuscule = true;
			Same(Text("壹仟贰佰叁拾肆元伍角陆分"), Paint(money));
			// 单价型 adds thousands separators and two decimals, so 1234.5 prints 1,234.50.
			Same(Text("1,234.50"), Paint(Field("Price", Enums.FieldElementDataType.单价型)));
			FieldElement decimals = Field("Qty", Enums.FieldElementDataType.小数型);
			decimals.DataFormat = "0.0";
			// The format 0.0 turns 3.14159 into 3.1, and 数量型 without a format gives 3.14.
			Same(Text("3.1"), Paint(decimals));
			Same(Text("3.14"), Paint(Field("Qty", Enums.FieldElementDataType.数量型)));
			Same(Text("1234.50"), Paint(Field("Price", Enums.FieldElementDataType.整型)));
			Same(Text("2026-12-01"), Paint(Field("Day", Enums.FieldElementDataType.日期时间型)));
			// A stored 1 prints as a check mark.
			Same(Text("√"), Paint(Field("Paid", Enums.FieldElementDataType.布尔型)));
			Bitmap logo = Paint(Field("Logo", Enums.FieldElementDataType.图形));
			// A pixel in the middle of the 200 by 30 box comes out red, so the tiny image covers
			// the box.
			Assert.Equal(Color.Red.ToArgb(), logo.GetPixel(100, 25).ToArgb());
			// A typed bool column defaulting to true, read from the new row 3, also prints the
			// check mark.
			ds.Tables["Orders"].Columns.Add("Done", typeof(bool)).DefaultValue = true;
			ds.Tables["Orders"].Rows.Add();
			paint.SequenceNumber = 3;
			Same(Text("√"), Paint(Field("Done", Enums.FieldElementDataType.布尔型)));
		}

		[Fact]
		public void ZeroClearAndEndPageFieldsStayBlank()
		{
			// Row 1 holds amount 0 and paid 0. ZeroClear is on unless cleared, so both print
			// nothing.
			paint.SequenceNumber = 1;
			Same(Text(""), Paint(Field("Amount", Enums.FieldElementDataType.金额型)));
			Same(Text(""), Paint(Field("Paid", Enums.FieldElementDataType.布尔型)));
			FieldElement kept = Field("Amount", Enums.FieldElementDataType.金额型);
			kept.ZeroClear = false;
			// With ZeroClear off, the zero prints as 0.00.
			Same(Text("0.00"), Paint(kept));

			FieldElement last = Field("Price", Enums.FieldElementDataType.单价型);
			// The value is held back until EndPage, after which row 1's price 2 prints 2.00.
			last.InEndPagePaintData = true;
			Same(Text(""), Paint(last));
			paint.EndPage = true;
			Same(Text("2.00"), Paint(last));

			// A page footer painted after the last row has no row to show.
			paint.SectionType = (int)Section.SectionType.PageFooter;
			paint.SequenceNumber = 3;
			Same(Text(""), Paint(Field("Customer", Enums.FieldElementDataType.字符型)));
		}

		[Fact]
		public void TotalsAreSummedAndKept()
		{
			// The sums start at 10 and 1000 under the same OrdersAmount column.
			paint.Subtotal = new DataTable();
			paint.Subtotal.Columns.Add("OrdersAmount");
			paint.Subtotal.Rows.Add("10");
			paint.ProgressiveTotal = paint.Subtotal.Clone();
			paint.ProgressiveTotal.Rows.Add("1000");

			FieldElement total = Field("Amount", Enums.FieldElementDataType.字符型);
			total.Type = Enums.FieldElementType.总计;
			// Sums Amount over all three rows, 1234.56 + 0 + 100 = 1334.56, and stores the result
			// in Total.
			Same(Text("1334.56"), Paint(total));
			Assert.Equal("1334.56", paint.Total.Rows[0]["OrdersAmount"].ToString());

			// Painting row 0's amount adds 1234.56 to both sums, giving 1244.56 and 2234.56.
			Paint(Field("Amount", Enums.FieldElementDataType.金额型));
			Assert.Equal(1244.56m, decimal.Parse(paint.Subtotal.Rows[0]["OrdersAmount"].ToString()));
			Assert.Equal(2234.56m, decimal.Parse(paint.ProgressiveTotal.Rows[0]["OrdersAmount"].ToString()));

			// In a details page footer, page-subtotal and cumulative fields read those sums back.
			paint.SectionType = (int)Section.SectionType.DetailsPageFooter;
			FieldElement subtotal = Field("Amount", Enums.FieldElementDataType.字符型);
			subtotal.Type = Enums.FieldElementType.页小计;
			Same(Text("1244.56"), Paint(subtotal));
			subtotal.Type = Enums.FieldElementType.累计;
			Same(Text("2234.56"), Paint(subtotal));
		}

		[Fact]
		public void DataRowsWithEqualValuesMergeIntoOneCell()
		{
			GirdElement grid = new GirdElement(new Point(10, 10));
			grid.DataSource = "Orders";
			GirdColumnElement customer = new GirdColumnElement();
			grid.Columns.Add(customer);
			customer.FieldName = "Customer";
			customer.AllowMerging = true;
			GirdColumnElement price = new GirdColumnElement();
			grid.Columns.Add(price);
			price.FieldName = "Price";
			paint.GridColumnsHeight = new Hashtable();
			paint.GridColumnsHeight[customer.Name] = 0;
			paint.GridColumnsHeight[price.Name] = 0;

			Bitmap b = new Bitmap(300, 120);
			using (Graphics g = Graphics.FromImage(b))
			{
				g.Clear(Color.White);
				// One grid row is painted per data row. SequenceNumber picks the row, and the grid
				// moves down 20 pixels each time.
				for (int i = 0; i < 3; i++)
				{
					paint.SequenceNumber = i;
					grid.Location = new Point(10, 10 + i * 20);
					paint.PaintElement(g, grid);
				}
			}

			DataTable dt = ds.Tables["Orders"];
			// Row 0 is marked True because its 甲 repeats in row 1. Row 1 is False because row 2
			// holds 乙.
			Assert.Equal("True", dt.Rows[0]["_Merging_"].ToString());
			Assert.Equal("False", dt.Rows[1]["_Merging_"].ToString());
			// The first two rows share one customer cell: no line between them in that column,
			// but one in the next column and under the third row.
			Assert.False(Dark(b, 14, 30));
			// Rows sit 20 apart from y = 10, so y = 30, 50 and 70 lie on the lines under rows 0, 1
			// and 2.
			Assert.True(Dark(b, 64, 30));
			Assert.True(Dark(b, 14, 50));
			Assert.True(Dark(b, 14, 70));
		}

		[Fact]
		public void HeaderCaptionsMergeAcrossColumnsAndRows()
		{
			GirdElement grid = new GirdElement(new Point(10, 10));
			grid.Rows = 2;
			grid.RowsHeight = 40;
			foreach (string[] captions in new string[][] { new string[] { "金额", "借" }, new string[] { "金额", "贷" }, new string[] { "备注", "备注" } })
			{
				GirdColumnElement column = new GirdColumnElement();
				column.TextRow1 = captions[0];
				column.TextRow2 = captions[1];
				grid.Columns.Add(column);
			}

			Bitmap b = Paint(grid);

			// 金额 spans the first two columns of the top row, 借 and 贷 keep a cell each below
			// it, and 备注 fills both rows of the last column.
			Assert.False(Dark(b, 60, 14));
			// The vertical line at x = 60 shows only in the lower header row, where 借 and 贷 meet.
			Assert.True(Dark(b, 60, 54));
			Assert.False(Dark(b, 114, 50));
			Assert.True(Dark(b, 14, 50));
			Assert.True(Dark(b, 110, 14));
		}

		[Fact]
		public void ColumnPastThePageWidthIsLeftForTheNextPage()
		{
			GirdElement grid = new GirdElement(new Point(10, 10));
			foreach (int iWidth in new int[] { 50, 50, 80 })
			{
				GirdColumnElement column = new GirdColumnElement();
				column.Width = iWidth;
				grid.Columns.Add(column);
			}
			// The widths 50, 50 and 80 from x = 10 would end the third column at 190, past the
			// 150-pixel page.
			paint.PaintPageWidth = 150;
			Bitmap b = new Bitmap(300, 120);
			using (Graphics g = Graphics.FromImage(b))
			{
				g.Clear(Color.White);
				// PaintCol 2 is the zero-based index of the column left unpainted.
				Assert.Equal(Enums.PageSizeAdapt.WidthDeficit, paint.PaintElement(g, grid));
				Assert.Equal(2, paint.PaintCol);
				Assert.True(Dark(b, 60, 20));
				Assert.False(Dark(b, 150, 10));

				// The next page starts from that column at the grid's left edge.
				g.Clear(Color.White);
				// The next call draws column 2 at the grid's left edge, returns Adapt and resets
				// PaintCol to 0.
				Assert.Equal(Enums.PageSizeAdapt.Adapt, paint.PaintElement(g, grid));
				Assert.Equal(0, paint.PaintCol);
				Assert.True(Dark(b, 90, 20));
				Assert.False(Dark(b, 60, 20));
			}
		}
	}
}
