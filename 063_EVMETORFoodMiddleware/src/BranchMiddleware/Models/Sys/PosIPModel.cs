/*
 * Describes one POS terminal with its number, host IP, machine name, description and update-type
 * code. Every field is a plain string, with no validation or parsing of the IP or any other value.
 */
using System;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys
{
	/// <summary>
	/// 端线表
	/// </summary>
	[Serializable]
	public class PosIPModel
	{



        #region POS机号
        /// <summary>
        /// POS机号
        /// </summary>
        public virtual string ChPosno
        {
            get;
            set;
        }

        #endregion

        #region POS机IP
        /// <summary>
        /// POS机IP
        /// </summary>
        public virtual string ChHostip
        {
            get;
            set;
        }

        #endregion

        #region 机器名
        /// <summary>
        /// 机器名
        /// </summary>
        public virtual string ChHostname
        {
            get;
            set;
        }

        #endregion

        #region POS机描述
        /// <summary>
        /// POS机描述
        /// </summary>
        public virtual string VchPosdesc
        {
            get;
            set;
        }

        #endregion

        #region POS机更新类型
        /// <summary>
        /// POS机更新类型
        /// </summary>
        public virtual string ChUp
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Sets nothing, so every property starts as null, and readers must expect null for any
        /// field a source did not fill.
        /// </summary>
        public PosIPModel()
        {
        }
    }
}
