/*
 * Builds a report template with the calls a user makes, exports it from one Designer with
 * ExportReportTemplate, and loads it into a second Designer with InputReportTemplate. Some tests
 * pass the export through XML first. Describe turns an export into one XML string, so two layouts
 * compare with a single assertion. Band heights, grouping defaults, skipped unknown bands and the
 * auto-grid builder in TemplateStructure are each checked on their own. Both designers are
 * disposed through using blocks.
 */
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using Xunit;
using ZENLEREX.Win.Reporting.Basics.Cartography;

namespace ZENLEREX.Win.Reporting.Basics.Tests
{
	public class TemplateTests
	{
		/// <summary>
		/// A template as a user designs it: a label, a field, a line and a grid with columns in
		/// the bands, new page settings and grouping on.
		/// </summary>
		private static void DesignTemplate(Designer d)
		{
			// The second argument of Insert picks the band: a grid inserted with 4 is later found
			// under section4.
			LabelElement label = (LabelElement)d.Insert(ElementList.Element.Label, 1, 20, 8);
			label.Text = "客户对账单";
			label.Font = new Font(label.Font.FontFamily, 12f, FontStyle.Bold | FontStyle.Underline);
			label.BackColor = Color.FromArgb(128, 10, 20, 30);
			label.LeftLineStyle = BaseElement.BorderLineStyle.NoLine;
			label.Alignment = StringAlignment.Far;
			label.SpacingLeft = 3;
			LabelElement page = (LabelElement)d.Insert(ElementList.Element.Label, 8, 200, 4);
			page.Type = Enums.LabelElementType.第N页共M页;

			FieldElement field = (FieldElement)d.Insert(ElementList.Element.Field, 2, 40, 12);
			field.DataSource = "Orders";
			field.FieldName = "Amount";
			field.DataType = Enums.FieldElementDataType.小数型;
			field.DataFormat = "0.000";
			field.Type = Enums.FieldElementType.总计;
			field.ZeroClear = false;
			field.InEndPagePaintData = true;

			LineElement line = (LineElement)d.Insert(ElementList.Element.VerticalLine, 4, 8, 4);
			line.LineStyle = BaseElement.BorderLineStyle.DotLine;
			line.LineColor = Color.Red;
			line.LineWidth = 2f;

			GirdElement grid = (GirdElement)d.Insert(ElementList.Element.Grid, 4, 60, 4);
			grid.Rows = 2;
			grid.RowsHeight = 24;
			grid.DataSource = "Orders";
			grid.AutoGrid = false;
			GirdColumnElement code = new GirdColumnElement();
			grid.Columns.Add(code);
			code.Name = "Code";
			code.TextRow1 = "编号";
			code.FieldName = "Code";
			code.Width = 70;
			GirdColumnElement amount = new GirdColumnElement();
			grid.Columns.Add(amount);
			amount.DataType = Enums.FieldElementDataType.金额型;
			amount.MoneyMajuscule = true;
			amount.AllowMerging = true;
			amount.Alignment = StringAlignment.Far;

			ReportTemplateAttribute attribute = new ReportTemplateAttribute();
			d.Sections.ReportTemplateAttribute = attribute;
			attribute.PageSettings.Landscape = true;
			attribute.PageSettings.Margins = new Margins(30, 40, 50, 60);
			attribute.DetailsFillType = Enums.PrintDetailsFillType.FixedRow;
			attribute.DetailsFixedRows = 15;
			attribute.DetailsDataSource = "Orders";
			attribute.Overprint = true;
			attribute.BindLine = Enums.BindLineType.Left;
			attribute.LinkPrint = true;
			attribute.GroupPageHeaderDataSource = "Customers";
			attribute.GroupingConnection = "CustomerId";
			// Turning grouping on shows band 3, which then gets a label so it has content of its
			// own.
			d.Sections.GroupingPrint = true;
			Assert.True(d.Band(3).Visible);
			d.Insert(ElementList.Element.Label, 3, 4, 4);
		}

		/// <summary>
		/// Saves a template the way a host does, as XML with its schema, and reads it back.
		/// </summary>
		private static DataSet SaveAndOpen(DataSet dsTemplate)
		{
			MemoryStream ms = new MemoryStream();
			// WriteSchema stores the column types with the data, so ReadXml restores typed columns
			// instead of inferring every column as text.
			dsTemplate.WriteXml(ms, XmlWriteMode.WriteSchema);
			ms.Position = 0;
			DataSet ds = new DataSet();
			ds.ReadXml(ms);
			return ds;
		}

		private static string Describe(Designer d)
		{
			// Every attribute, element and column property that a template carries. The paper's
			// size is left out: a loaded template takes it from the printer's paper of that name.
			DataSet ds = d.Region.ExportReportTemplate();
			// Band rows are dropped so that the comparison covers template attributes, elements
			// and columns only.
			ds.Tables.Remove("Sections");
			ds.Tables["ReportTemplate"].Columns.Remove("PaperWidth");
			ds.Tables["ReportTemplate"].Columns.Remove("PaperHeight");
			return ds.GetXml();
		}

		[Fact]
		public void ExportedTemplateLoadsBackIntoANewDesigner()
		{
			using (Designer d = new Designer())
			using (Designer loaded = new Designer())
			{
				DesignTemplate(d);
				DataSet ds = SaveAndOpen(d.Region.ExportReportTemplate());

				// Passing true loads the template as a new one. The loop below checks that each
				// employed band then takes the height of its content.
				loaded.Region.InputReportTemplate(ds, true);

				Assert.Equal(Describe(d), Describe(loaded));
				// Elements are looked up by a key made of the section name, the element name and
				// its type.
				Assert.Equal(2, ((GirdElement)loaded.Sections.SelectElement("[section4]Grid0 GirdElement")).Columns.Count);
				ReportTemplateAttribute attribute = loaded.Sections.ReportTemplateAttribute;
				Assert.True(attribute.PageSettings.Landscape);
				Assert.Equal(50, attribute.PageSettings.Margins.Top);
				Assert.Equal(d.Sections.ReportTemplateAttribute.PageSettings.PaperSize.PaperName, attribute.PageSettings.PaperSize.PaperName);
				Assert.True(loaded.Sections.GroupingPrint);
				Assert.True(loaded.Band(3).Visible);
				for (int i = 1; i <= 8; i++)
				{
					// A new template sets each employed band to the height of its content.
					if (loaded.Band(i).Employ)
						Assert.Equal(d.Band(i).GetSectionHeight(), loaded.Band(i).Height);
				}
				// Band 1 holds the title label, so its height must equal the height of its
				// content.
				Assert.Equal(loaded.Band(1).GetSectionHeight(), loaded.Band(1).Height);
			}
		}

		[Fact]
		public void LoadingIntoAnExistingLayoutOnlyGrowsBands()
		{
			using (Designer d = new Designer())
			using (Designer loaded = new Designer())
			{
				DesignTemplate(d);
				d.Band(2).Height = 200;
				d.Band(4).Height = 21;

				// With false the existing heights count. A band taller than its content keeps its
				// height, and a shorter one grows to fit.
				loaded.Region.InputReportTemplate(d.Region.ExportReportTemplate(), false);

				Assert.Equal(200, loaded.Band(2).Height);
				Assert.Equal(loaded.Band(4).GetSectionHeight(), loaded.Band(4).Height);
				// 21 is less than the content of band 4 needs, so the load raises it.
				Assert.True(loaded.Band(4).Height > 21);
			}
		}

		[Fact]
		public void TemplateWithoutGroupingColumnsOrWithAnUnknownBandStillLoads()
		{
			using (Designer d = new Designer())
			using (Designer loaded = new Designer())
			{
				d.Insert(ElementList.Element.Label, 1, 20, 8);
				DataSet ds = d.Region.ExportReportTemplate();
				DataTable dtTemplate = ds.Tables["ReportTemplate"];
				// With these columns gone, the loader falls back to grouping off and an empty
				// connection.
				dtTemplate.Columns.Remove("GroupingPrint");
				dtTemplate.Columns.Remove("GroupPageHeaderDataSource");
				dtTemplate.Columns.Remove("GroupingConnection");
				// A band and an element of a layout that has a ninth band are skipped.
				ds.Tables["Sections"].Rows.Add(ds.Tables["Sections"].Rows[0].ItemArray)["Name"] = "section9";
				// The copied element keeps its name but points at section9, so only the original
				// reaches band 1.
				ds.Tables["ElementList"].Rows.Add(ds.Tables["ElementList"].Rows[0].ItemArray)["SectionName"] = "section9";

				loaded.Region.InputReportTemplate(ds, true);

				Assert.False(loaded.Sections.GroupingPrint);
				Assert.Equal(string.Empty, loaded.Sections.ReportTemplateAttribute.GroupingConnection);
				Assert.NotNull(loaded.Region.SelectElement("[section1]Label0 LabelElement"));
				// The element copied to section9 is not added, so band 1 keeps a single element.
				Assert.Equal(1, loaded.Band(1)._ElementList.Count);
			}
		}

		[Fact]
		public void DetailsTemplateKeepsFirstAutoGridOfHeadAndBody()
		{
			using (Designer d = new Designer())
			using (Designer loaded = new Designer())
			{
				// Band 2 gets two auto grids, bands 4 and 1 get one each, and band 5 gets one with
				// AutoGrid off. The label in band 4 is not a grid.
				d.Insert(ElementList.Element.Grid, 2, 4, 4);
				d.Insert(ElementList.Element.Grid, 2, 4, 28);
				d.Insert(ElementList.Element.Grid, 4, 4, 4);
				d.Insert(ElementList.Element.Grid, 1, 4, 4);
				((GirdElement)d.Insert(ElementList.Element.Grid, 5, 4, 4)).AutoGrid = false;
				d.Insert(ElementList.Element.Label, 4, 100, 4);
				DataTable dtGrid = new DataTable();
				// Each row of dtGrid describes one column. All values are strings that the builder
				// parses.
				foreach (string sColumn in new string[] { "ColumnId", "HeaderText1", "HeaderText2", "HeaderText3", "FieldsName", "DataFormat", "ColumnWidth", "DataType", "ColumnAlignment", "AllowMerging" })
					dtGrid.Columns.Add(sColumn);
				dtGrid.Rows.Add("Code", "编号", "", "", "Code", "", "60", "0", "0", "True");
				dtGrid.Rows.Add("Amount", "金额", "元", "", "Amount", "0.00", "90", "2", "2", "");

				// The builder keeps the first auto grid of band 2 as the head and the one in band
				// 4 as the body. It drops the other auto grids, and band 5's grid and the label
				// stay.
				DataSet ds = new TemplateStructure().CreateDetailsTemplateCurrentlyGrid(d.Region.ExportReportTemplate(), dtGrid, 1, 20, 20);
				loaded.Region.InputReportTemplate(ds, true);

				// Band 2 keeps one grid, and band 4 keeps its grid plus the label: 1 + 2 = 3.
				Assert.Equal(3, loaded.Band(2)._ElementList.Count + loaded.Band(4)._ElementList.Count);
				Assert.Equal(1, loaded.Band(5)._ElementList.Count);
				Assert.Equal(0, loaded.Band(1)._ElementList.Count);
				GirdElement head = (GirdElement)loaded.Region.SelectElement("[section2]AutoGridTableHead GirdElement");
				GirdElement body = (GirdElement)loaded.Region.SelectElement("[section4]AutoGridTableBody GirdElement");
				Assert.Equal("编号", head.Columns[0].TextRow1);
				Assert.Equal("元", head.Columns[1].TextRow2);
				// Head cells are centred whatever ColumnAlignment holds.
				Assert.Equal(StringAlignment.Center, head.Columns[1].Alignment);
				// The head is as wide as its columns together: 60 + 90 = 150.
				Assert.Equal(150, head.Size.Width);
				Assert.Equal("Amount", body.Columns[1].FieldName);
				// DataType 2 and ColumnAlignment 2 become the decimal type and Far on the body
				// column.
				Assert.Equal(Enums.FieldElementDataType.小数型, body.Columns[1].DataType);
				Assert.Equal("0.00", body.Columns[1].DataFormat);
				Assert.Equal(StringAlignment.Far, body.Columns[1].Alignment);
				// An AllowMerging value of True turns merging on, and an empty value leaves it
				// off.
				Assert.True(body.Columns[0].AllowMerging);
				Assert.False(body.Columns[1].AllowMerging);
			}
		}
	}
}
