/*
 * Defines a base entity that carries a long key, two integer status constants, and four static
 * properties that each return a fixed order-status text. None of these types refer to each other,
 * and none of them hold any state beyond EntityBase's single key field.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway
{
    /// <summary>
    /// 相关数据对象的基类。
    /// </summary>
    public class EntityBase
    {
        /// <summary>
        /// The key starts at 0 until a caller assigns it.
        /// </summary>
        private long m_Id;
        public EntityBase() { }
        /// <summary>
        /// 主键(也可用于数据区分,使用此属性)
        /// </summary>
        public virtual long Id
        {
            // Id is virtual, so a subclass can replace how the key is stored. This base version
            // only reads and writes m_Id.
            get { return m_Id; }
            set { m_Id = value; }
        }
    }
    /// <summary>
    /// 全局静态变量定义。
    /// </summary>
    public class VALUES
    {
        /// <summary>
        /// 定义成功状态
        /// </summary>
        public const int SUCCESS = 0;
        /// <summary>
        /// 定义失败的状态
        /// </summary>
        public const int FAILED = 1;
    }
    /// <summary>
    /// 饿了么订单状态参数类
    /// </summary>
    public class EleOrderStatusParams
    {
        /// <summary>
        /// Each property returns a literal that matches its own name exactly, in lowercase. Callers
        /// get the same text on every call, and no property here has a setter that could change it.
        /// </summary>
        public static String unconfirmed
        {
            get
            {
                return "unconfirmed"; 
            }
        }
        public static String confirmed
        {
            get
            {
                return "confirmed"; 
            }
        }
        public static String refund
        {
            get
            {
                return "refund"; 
            }
        }
        public static String finished
        {
            get
            {
                return "finished"; 
            }
        }
    }
}
