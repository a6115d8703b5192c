/*
 * Declares a contract for saving and reading franchisee and configuration records, encrypting
 * amounts and text, and setting or clearing a helper account and mode, on top of
 * ISocketServiceBase.
 */
using System.Collections.Generic;
using JALVINO.BCP;
using JalviNo.Dinner.SocketMiddleware.Model;

namespace JalviNo.Dinner.SocketMiddleware.Interface
{
    public interface IWctConfigService: ISocketServiceBase
    {
        void SaveFranchiseesInfoToDB(string shopid, string franchiseesNo, string phoneno, string password);

        List<Model.Franchisees> GetFranchisees();

        WctConfig GetWCTConfig();

        void SaveWctConfigToDB(WctConfig cfg);

        /// <summary>
        /// 财务金额加密
        /// </summary>
        string AmountEncrypt(decimal amt);

        /// <summary>
        /// 财务金额解密
        /// </summary>
        decimal AmountDecrypt(string str);

        /// <summary>
        /// Text has no matching decrypt method here, unlike amounts.
        /// </summary>
        string TextEncrypt(string text);

        void ClearHelperAccount();

        void SaveHelperMode(string mode);

        void SaveHelperAccount(string account, string password,string shopId);
    }
}
