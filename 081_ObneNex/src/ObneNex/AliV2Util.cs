namespace ObneNex
{
    using GalriNex;
    using Jalvino.V2Https;
    using LibBarCodePay;
    using Newtonsoft.Json;
    using RenmeTo;
    using System;

    /// <summary>支付宝客户端的请求辅助：V2 加密请求（同扫码客户端 ZalreNoUtil 的做法）</summary>
    public static class AliV2Util
    {
        public static AlipayV2PayInfo V2MakeModel(AlipayV2PayInfo payinfo, f_req_rsp_model frrm)
        {
            return V2MakeModel(payinfo, frrm, MyTradeType.payquery);
        }

        /// <summary>
        /// 复制一份请求：随机 AES 密钥用服务器公钥 RSA 加密（req_rsa_data），随机串、时间戳
        /// 以及下单时的付款码、金额、单号用该密钥 AES 加密（req_aes_data），明文里不再带这些
        /// </summary>
        public static AlipayV2PayInfo V2MakeModel(AlipayV2PayInfo payinfo, f_req_rsp_model frrm, MyTradeType tradeType)
        {
            JsonSerializerSettings jlevel = new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore };
            AlipayV2PayInfo payinfoCopy = payinfo.ShallowCopy();
            req_rsa_model keyModel = new req_rsa_model { k = frrm.k, v = frrm.v, r = frrm.r };
            req_aes_model data = new req_aes_model
            {
                random_str_b = frrm.random_str_b,
                timestamp = MU.GUTCA8(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss")
            };
            if (tradeType == MyTradeType.pay)
            {
                data.auth_code = payinfoCopy.auth_code;
                data.total_amount = payinfoCopy.total_amount;
                data.app_id = payinfoCopy.app_id;
                data.out_trade_no = payinfoCopy.out_trade_no;
                payinfoCopy.auth_code = null;
                payinfoCopy.total_amount = null;
                payinfoCopy.app_id = null;
                payinfoCopy.out_trade_no = null;
            }
            payinfoCopy.req_rsa_index = V2RsaHelper.GetRsaIndex();
            payinfoCopy.req_rsa_data = V2RsaHelper.RSAEncrypt(JsonConvert.SerializeObject(keyModel, jlevel));
            payinfoCopy.req_aes_data = SPayApply_AES.Encrypt(JsonConvert.SerializeObject(data, jlevel), keyModel.k, keyModel.v);
            return payinfoCopy;
        }

        /// <summary>明文请求（二维码、关闭）：由支付窗口的 MakeModel 生成</summary>
        public static AlipayV2PayInfo MakeModel(AlipayV2PayInfo payinfo)
        {
            return FrmMain.MakeModel(payinfo);
        }

        public static bool ContainsSpecMsg(string msg)
        {
            return ZalreNo.ZalreNoUtil.ContainsSpecMsg(msg);
        }
    }
}
