/*
 * Shared helpers: a depth-first search for a control by name, and the conversion of a money amount
 * into Chinese capital numerals.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace ZENLEREX.Win.Common
{
	/// <summary>
	/// 公用函数
	/// </summary>
	public class CommonFunction
	{
		private static readonly string[] Digits = { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
		private static readonly string[] DigitUnits = { "", "拾", "佰", "仟" };
		/// <summary>
		/// Each group unit covers four digits, so eight units reach 32 digits, more than a
		/// decimal's integer part holds.
		/// </summary>
		private static readonly string[] GroupUnits = { "", "万", "亿", "兆", "京", "垓", "秭", "穰" };

		/// <summary>
		/// 在控件的子控件中（逐层）按名称查找控件，找不到返回null
		/// </summary>
		public static Control FindControl(Control cParent, string sName)
		{
			// Each child is checked, then its descendants, before the next sibling, so the first
			// match in that order wins.
			foreach (Control c in cParent.Controls)
			{
				if (c.Name == sName)
					return c;
				Control cFind = FindControl(c, sName);
				if (cFind != null)
					return cFind;
			}
			return null;
		}

		/// <summary>
		/// 金额转为中文大写，保留两位小数，例如1234.56为壹仟贰佰叁拾肆元伍角陆分
		/// </summary>
		public static string ChangeMoneyToChinese(decimal dMoney)
		{
			StringBuilder sb = new StringBuilder();
			// Amounts are rounded half away from zero to cents first: 0.005 becomes 0.01, and
			// -0.004 becomes 0, which then gets no minus sign.
			decimal dValue = Math.Round(Math.Abs(dMoney), 2, MidpointRounding.AwayFromZero);
			if (dMoney < 0 && dValue != 0)
				sb.Append("负");
			string sInteger = decimal.Truncate(dValue).ToString();
			// iCents lies in 0 to 99. For 10005.07 it is 7, giving iJiao 0 and iFen 7.
			int iCents = (int)((dValue - decimal.Truncate(dValue)) * 100);
			int iJiao = iCents / 10;
			int iFen = iCents % 10;

			bool bZero = false;
			bool bGroupHasDigit = false;
			// 逐位处理，连续的零只读一个“零”，整组为零时不写组单位
			for (int i = 0; i < sInteger.Length; i++)
			{
				int iDigit = sInteger[i] - '0';
				int iPos = sInteger.Length - 1 - i;
				if (iDigit == 0)
					bZero = true;
				else
				{
					if (bZero)
						sb.Append(Digits[0]);
					bZero = false;
					bGroupHasDigit = true;
					sb.Append(Digits[iDigit]).Append(DigitUnits[iPos % 4]);
				}
				// iPos counts from the right. For 120000 the group 12 ends at iPos 4 and gets 万,
				// while the group 0000 gets no unit.
				if (iPos % 4 == 0)
				{
					if (bGroupHasDigit)
						sb.Append(GroupUnits[iPos / 4]);
					bGroupHasDigit = false;
				}
			}
			// 元 is written for any integer part, or for zero alone, which gives 零元整.
			bool bHasInteger = sInteger != "0";
			if (bHasInteger || iCents == 0)
			{
				if (!bHasInteger)
					sb.Append(Digits[0]);
				sb.Append("元");
			}

			if (iCents == 0)
				sb.Append("整");
			else
			{
				// When the jiao digit is zero, a 零 separates yuan from fen, as in 壹万零伍元零柒分. With
				// no integer part it is left out, giving 捌分.
				if (iJiao != 0)
					sb.Append(Digits[iJiao]).Append("角");
				else if (bHasInteger)
					sb.Append(Digits[0]);
				if (iFen != 0)
					sb.Append(Digits[iFen]).Append("分");
			}
			return sb.ToString();
		}
	}
}
