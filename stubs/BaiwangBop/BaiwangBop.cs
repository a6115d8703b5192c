// Plain stand-in for the Baiwang e-invoice cloud SDK (com.baiwang.bop.*), which is not served: the
// types and members 051's FrmOpenInvoice uses. The cloud cannot be had here, so a login is always
// refused with a BopException and no invoice is opened or uploaded.
using System.Collections.Generic;

namespace com.baiwang.com.baiwang.bop.client
{
    public class BopException : System.Exception
    {
        private readonly string _errCode;

        public BopException(string errCode, string errMsg) : base(errMsg)
        {
            _errCode = errCode;
        }

        public string getErrCode()
        {
            return _errCode;
        }

        public string getErrMsg()
        {
            return Message;
        }

        public string getSubCode()
        {
            return _errCode;
        }

        public string getSubMessage()
        {
            return Message;
        }
    }
}

namespace com.baiwang.bop.client
{
    public interface ILoginClient
    {
        global::com.baiwang.bop.response.entity.LoginResponse login(global::com.baiwang.bop.request.impl.LoginRequest request);
    }

    public interface IBopClient
    {
        T execute<T>(object request, string accessToken) where T : class;
    }
}

namespace com.baiwang.bop.client.impl
{
    using global::com.baiwang.com.baiwang.bop.client;

    public class PostLogin : global::com.baiwang.bop.client.ILoginClient
    {
        private readonly string _serverUrl;

        public PostLogin(string serverUrl)
        {
            _serverUrl = serverUrl;
        }

        public global::com.baiwang.bop.response.entity.LoginResponse login(global::com.baiwang.bop.request.impl.LoginRequest request)
        {
            throw new BopException("-1", "百望云服务不可用：" + _serverUrl);
        }
    }

    public class BopRestClient : global::com.baiwang.bop.client.IBopClient
    {
        private readonly string _serverUrl;

        public BopRestClient(string serverUrl, string appKey, string appSecret)
        {
            _serverUrl = serverUrl;
        }

        public T execute<T>(object request, string accessToken) where T : class
        {
            throw new BopException("-1", "百望云服务不可用：" + _serverUrl);
        }
    }
}

namespace com.baiwang.bop.request.impl
{
    public class LoginRequest
    {
        public string appkey;
        public string appSecret;
        public string userName;
        public string passwordMd5;
        public string userSalt;
    }
}

namespace com.baiwang.bop.request.Impl.invoice.common
{
    public class InvoiceDetails
    {
        public string goodsLineNo;
        public string goodsLineNature;
        public string goodsCode;
        public string goodsExtendCode;
        public string goodsName;
        public string goodsTaxItem;
        public string goodsSpecification;
        public string goodsUnit;
        public string goodsQuantity;
        public string goodsPrice;
        public string goodsTotalPrice;
        public string goodsTotalTax;
        public string goodsTaxRate;
        public string goodsDiscountLineNo;
        public string priceTaxMark;
        public string vatSpecialManagement;
        public string freeTaxMark;
        public string preferentialMark;
    }
}

namespace com.baiwang.bop.request.Impl.invoice.impl
{
    using global::com.baiwang.bop.request.Impl.invoice.common;

    public class InvoiceOpenRequest
    {
        public string sellerTaxNo;
        public string deviceType;
        public string organizationCode;
        public string serialNo;
        public string invoiceSpecialMark;
        public string invoiceListMark;
        public string invoiceTypeCode;
        public string invoiceTerminalCode;
        public string buyerTaxNo;
        public string buyerName;
        public string buyerAddressPhone;
        public string buyerBankAccount;
        public string drawer;
        public string checker;
        public string payee;
        public string invoiceType;
        public string redInfoNo;
        public string originalInvoiceCode;
        public string originalInvoiceNo;
        public string taxationMode;
        public string deductibleAmount;
        public string invoiceTotalPrice;
        public string invoiceTotalTax;
        public string invoiceTotalPriceTax;
        public string signatureParameter;
        public string taxDiskNo;
        public string taxDiskKey;
        public string taxDiskPassword;
        public string goodsCodeVersion;
        public string consolidatedTaxRate;
        public string notificationNo;
        public string remarks;
        public List<InvoiceDetails> invoiceDetailsList;
    }

    public class InvoiceUploadRequest : InvoiceOpenRequest
    {
        public string invoiceUploadType;
    }
}

namespace com.baiwang.bop.response.entity
{
    public class LoginResponse
    {
        public string access_token;
    }

    public class InvoiceOpenResponse
    {
        public string invoiceQrCode;
    }

    public class InvoiceUploadResponse
    {
        public string data;
    }
}
