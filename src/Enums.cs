/*
 * Groups the enumerations used by report elements and printing: how a field binds to a line, a
 * field's data kind, field and label roles, the paint target, page fitting and the detail fill
 * mode. The class only nests these types and holds no state.
 */
namespace ZENLEREX.Win.Reporting.Basics
{
    using System;

    /// <summary>
    /// 报表元素的绑定类型（标签绑定到字段上）
    /// </summary>
    public class Enums
    {
        public Enums()
        {
        }

        public enum BindLineType
        {
            No = 0,
            Top = 1,
            Left = 2
        }

        /// <summary>
        /// Each member has an explicit value from 0 to 8, so a stored integer always maps back to
        /// the same kind even if the members are reordered.
        /// </summary>
        public enum FieldElementDataType
        {
            字符型 = 0,//string
            整型 = 1,//int
            小数型 = 2,//float
            日期时间型 = 3,//DateTime
            数量型 = 4,//float（会在属性中有小数位数（进度））
            单价型 = 5,//float（会生成特殊报表需求）
            金额型 = 6,//float（会生成特殊报表需求）
            布尔型 = 7,//bool
            图形 = 8//byte[]
        }
        public enum FieldElementType
        {
            默认 = 0,
            页小计=1,
            累计 = 2,
            总计 = 3,
        }
        public enum LabelElementType
        {
            默认 = 0,
            第N页 = 1,
            操作日期 = 2,
            序号 = 3,
            第N页共M页 = 4,
            操作员 = 5

        }

        /// <summary>
        /// 报表输出打印样式
        /// </summary>
        public enum PaintReporType
        {
            /// <summary>
            /// Members have explicit numbers, so the values stay fixed when stored or compared as
            /// integers.
            /// </summary>
            Design = 0,
            Printer = 1
        }
        /// <summary>
        /// 整体是否铺满
        /// </summary>
        public enum PageSizeAdapt
        {
            Adapt = 0,
            WidthDeficit = 1
        }

        /// <summary>
        /// 小区打印方式
        /// </summary>
        public enum PrintDetailsFillType
        {
            Auto = 0,
            FullPage = 1,
            FixedRow = 2
        }
    }

}
