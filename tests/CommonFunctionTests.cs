/*
 * Checks the capital-numeral conversion on amounts chosen for its cases: inner zeros, empty
 * groups, negatives, a dropped third decimal, cents only and zero.
 */
using Xunit;
using ZENLEREX.Win.Common;

namespace ZENLEREX.Win.Reporting.Basics.Tests
{
	public class CommonFunctionTests
	{
		[Theory]
		[InlineData("1234.56", "壹仟贰佰叁拾肆元伍角陆分")]
		[InlineData("100", "壹佰元整")]
		[InlineData("10005.07", "壹万零伍元零柒分")]
		[InlineData("120000", "壹拾贰万元整")]
		[InlineData("-30.5", "负叁拾元伍角")]
		[InlineData("100000005.004", "壹亿零伍元整")]
		[InlineData("0.08", "捌分")]
		[InlineData("0", "零元整")]
		public void ChangeMoneyToChinese_WritesAmountInCapitals(string sAmount, string sExpected)
		{
			Assert.Equal(sExpected, CommonFunction.ChangeMoneyToChinese(decimal.Parse(sAmount, System.Globalization.CultureInfo.InvariantCulture)));
		}
	}
}
