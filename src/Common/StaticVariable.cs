namespace ZENLEREX.Win.Common
{
	/// <summary>
	/// 全局设置：数字格式的小数位数与当前操作员
	/// </summary>
	public class StaticVariable
	{
		/// <summary>
		/// 数量的小数位数
		/// </summary>
		public static int NumberDecimalDigits = 2;
		/// <summary>
		/// 单价的小数位数
		/// </summary>
		public static int UnitPriceDecimalDigits = 2;
		/// <summary>
		/// 金额的小数位数
		/// </summary>
		public static int MoneyDecimalDigits = 2;
		/// <summary>
		/// 操作员名称，由宿主程序设置
		/// </summary>
		public static string OperationUserName = string.Empty;
	}
}
