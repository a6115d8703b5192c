/*
 * Holds the state shared by bank card payment handlers: a Bank object with the transaction fields,
 * the message text and the success flag. Subclasses override Invoke to run a transaction and fill
 * _msg and IsSuccess, and Print to print a receipt; here both do nothing.
 */
using EVMETOR.FOOD.Base.Model;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.Renbenor.Util;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.UnionPay
{
    /// <summary>
    /// 银联接口类-父类
    /// </summary>
    public class UnionPayBase : IUnionPay
    {
        /// <summary>
        /// 银联消息
        /// </summary>
        public string Message
        {
            get { return _msg; }
        }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccess
        {
            get;
            set;
        }

        /// <summary>
        /// 银联机对象
        /// </summary>
        protected Bank _bank;

        /// <summary>
        /// 消息
        /// </summary>
        protected string _msg = string.Empty;

        /// <summary>
        /// Creates an empty Bank so _bank is set even when no Bank is supplied.
        /// </summary>
        public UnionPayBase()
        {
            _bank = new Bank();
        }

        public UnionPayBase(Bank bank)
        {
            _bank = bank;
        }

        public virtual string Invoke()
        {
            return string.Empty;
        }

        public virtual void Print()
        {
        }
    }
}
