/*
 * Checks the rules that property setters of report elements keep: unique grid column names, data
 * formats that fit the data type, row-count ranges, label text fixed by its type, and drop-down
 * lists filled from the designer's data source. Each test sets values, refused ones included, and
 * asserts what the property holds afterward.
 */
using System.ComponentModel;
using System.Data;
using Xunit;
using ZENLEREX.Win.Reporting.Basics.Cartography;

namespace ZENLEREX.Win.Reporting.Basics.Tests
{
	public class PropertyRuleTests
	{
		[Fact]
		public void GridColumnNamesStayUnique()
		{
			GirdElement grid = new GirdElement(new System.Drawing.Point(0, 0));
			grid.Columns.Add(new GirdColumnElement());
			grid.Columns.Add(new GirdColumnElement());
			// Column0 belongs to the first column, so the rename is refused and the second column
			// keeps its default Column1.
			grid.Columns[1].Name = "Column0";
			Assert.Equal("Column1", grid.Columns[1].Name);
			grid.Columns[1].Name = "Amount";
			Assert.Equal("Amount", grid.Columns[1].Name);
			// A default name counts on past the names still in use.
			grid.Columns.Add(new GirdColumnElement());
			grid.Columns.Remove(grid.Columns[0]);
			grid.Columns.Add(new GirdColumnElement());
			Assert.Equal("Column3", grid.Columns[2].Name);
		}

		[Fact]
		public void BadDataFormatIsRefused()
		{
			FieldElement field = new FieldElement(new System.Drawing.Point(0, 0), new System.Drawing.Size(40, 12));
			field.DataType = Enums.FieldElementDataType.小数型;
			field.DataFormat = "0.000";
			// X is not taken for the decimal type, so the earlier 0.000 stays.
			field.DataFormat = "X";
			Assert.Equal("0.000", field.DataFormat);
			field.DataType = Enums.FieldElementDataType.日期时间型;
			field.DataFormat = "yyyy年MM月";
			field.DataFormat = "%";
			Assert.Equal("yyyy年MM月", field.DataFormat);
			field.DataType = Enums.FieldElementDataType.字符型;
			// Switching to the character type clears a format set for another type.
			Assert.Equal(string.Empty, field.DataFormat);
		}

		[Fact]
		public void OutOfRangeRowsAndFixedRowsAreIgnored()
		{
			GirdElement grid = new GirdElement(new System.Drawing.Point(0, 0));
			grid.Rows = 3;
			// 4 and 0 lie outside what Rows accepts and leave 3 in place.
			grid.Rows = 4;
			grid.Rows = 0;
			Assert.Equal(3, grid.Rows);
			ReportTemplateAttribute attribute = new ReportTemplateAttribute();
			// Neither 0 nor a negative count is taken, so the default of 10 remains.
			attribute.DetailsFixedRows = 0;
			attribute.DetailsFixedRows = -5;
			Assert.Equal(10, attribute.DetailsFixedRows);
		}

		[Fact]
		public void LabelTextChangesOnlyWhileItsTypeIsDefault()
		{
			LabelElement label = new LabelElement(new System.Drawing.Point(0, 0), new System.Drawing.Size(40, 12));
			label.Text = "合计";
			Assert.Equal("合计", label.Text);
			// With a non-default type, Text shows the type's name and ignores text set afterward.
			label.Type = Enums.LabelElementType.序号;
			label.Text = "合计";
			Assert.Equal("序号", label.Text);
		}

		[Fact]
		public void FieldListsTablesAndColumnsOfTheDataSource()
		{
			using (Designer d = new Designer())
			{
				DataSet ds = new DataSet();
				ds.Tables.Add("Orders").Columns.Add("Amount");
				ds.Tables["Orders"].Columns.Add("Customer");
				ds.Tables.Add("Items");
				d.Region.dsDataSource = ds;
				FieldElement field = (FieldElement)d.Insert(ElementList.Element.Field, 4, 8, 8);
				PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(field);

				Assert.Null(properties["DataSource"].GetValue(field));
				// The list gives table names in the order they were added to the DataSet.
				Assert.Equal(new object[] { "Orders", "Items" }, Values(properties["DataSource"], field));
				field.DataSource = "Orders";
				// Choosing a table narrows FieldName's list to that table's columns.
				Assert.Equal(new object[] { "Amount", "Customer" }, Values(properties["FieldName"], field));
			}
		}

		private static object[] Values(PropertyDescriptor property, object oComponent)
		{
			// Reading the property refills the list its drop-down offers.
			property.GetValue(oComponent);
			// The values are read with a null context and copied into an array so Assert.Equal
			// compares them item by item.
			return new System.Collections.ArrayList(property.Converter.GetStandardValues(null)).ToArray();
		}
	}
}
