/*
 * Marks invoice properties with the rules that InvoiceTool's check applies: whether a value is
 * required, its maximum length, and a display name for error messages.
 */
using System;

namespace Evmetor.Client.WinApps.POS.Common.Invoice {
    public class InvoiceCheckAttribute : Attribute {

        /// <summary>
        /// Length is checked only when this is true; optional properties are skipped entirely.
        /// </summary>
        private bool isNotNull;
        /// <summary>
        /// Stored and exposed, but not read by InvoiceTool's check.
        /// </summary>
        private string type;
        /// <summary>
        /// Defaults to int.MaxValue, which in practice leaves the length unchecked.
        /// </summary>
        private int maxLenght;
        /// <summary>
        /// When non-empty, this replaces the property name at the start of error messages.
        /// </summary>
        private string name;

        /// <summary>
        ///  Invoice 数据类型验证
        /// </summary>
        /// <param name="isNotNull">是否必挑</param>
        /// <param name="type">类型默认是字符串，现阶段仅支持string</param>
        /// <param name="maxLenght">字符最大长度验证</param>
        /// <param name="name">顶级产品验证名称</param>
        public InvoiceCheckAttribute(bool isNotNull, string type = "string", int maxLenght=int.MaxValue, string name="") {
            this.isNotNull = isNotNull;
            this.type = type;
            this.maxLenght = maxLenght;
            this.name = name;
        }
        /// <summary>
        /// 是否必填项
        /// </summary>
        public bool IsNotNull {
            get {
                return isNotNull;
            }
        }
        /// <summary>
        /// 类型
        /// </summary>
        public string Type {
            get {
                return type;
            }
        }
        /// <summary>
        /// 最大长度
        /// </summary>
        public int MaxLenght {
            get {
                return maxLenght;
            }
        }
        /// <summary>
        /// 对应顶级名称
        /// </summary>
        public string Name {
            get {
                return name;
            }
        }
    }
}
