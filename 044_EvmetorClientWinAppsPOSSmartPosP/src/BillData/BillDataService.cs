/*
 * Fetches sale bills from the web API and rebuilds them as SaleOrderData objects, either a list
 * for a date range (Selete) or a single bill by number (SelectByNo). Each request body is built as
 * a JObject, passed through RequestService.SetApiRequst, then posted with SysHttpHelper.Post. An
 * HTTP error message is copied into the result and stops the call, and any exception thrown while
 * converting becomes the result's ErrMessage. ToBills and ToBill map the same bill fields and then
 * hand the nested JSON to helpers for order type, returns, status, sale lines with package
 * children, and payments. The class keeps no fields, so calls do not affect one another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberType;
using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.BillData
{
    /// <summary>
    /// Holds no state: every public method creates its own result object, so one instance can be
    /// reused for any number of calls.
    /// </summary>
    public class BillDataService
    {
        public BillDataService()
        {

        }

        /// <summary>
        /// 获取单据列表
        /// </summary>
        public SQLResult<List<SaleOrderData>> Selete(string FromDate, string ToData)
        {
            // Data starts out null and is set only once the HTTP call reports no error, so a
            // caller that finds ErrMessage set may also find Data null.
            SQLResult<List<SaleOrderData>> result = new SQLResult<List<SaleOrderData>>();
            try
            {
                string url = this.BillMastersUrl();
                JObject paramObj = this.ReqBillCheckQuery(FromDate, ToData);
                // The JSON body is sent as text, and the response text arrives in httpResult.Data,
                // which is parsed only after the error check below.
                HttpResult httpResult = SysHttpHelper.Post(url, paramObj.ToString(), true, false);
                // A non-empty ErrorMessage returns at once, leaving Data null and skipping
                // conversion.
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return result;
                }
                // The list is created and assigned before ToBills fills it, so if conversion
                // throws partway, Data still holds the bills converted so far and ErrMessage
                // carries the exception text.
                result.Data = new List<SaleOrderData>();
                ToBills(result.Data, httpResult.Data);//转换数据
            }
            catch (Exception ex)
            {
                // Parse failures land here, such as a missing required field causing a null
                // reference or a non-numeric SaleMoney causing a FormatException.
                result.ErrMessage = "error from BillDataService.Selete():" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 通过单号搜索
        /// </summary>
        public SQLResult<SaleOrderData> SelectByNo(string _orderNo)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();
            try
            {
                string url = this.QueryBill();//获取地址
                JObject paramObj = this.ReqQueryBill(_orderNo);//获取参数
                HttpResult httpResult = SysHttpHelper.Post(url, paramObj.ToString(), true, false);
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return result;
                }
                // The instance is assigned before ToBill fills it, so on an exception the caller
                // gets a partly filled SaleOrderData together with ErrMessage.
                result.Data = new SaleOrderData();
                ToBill(result.Data, httpResult.Data);//转换数据
            }
            catch (Exception ex)
            {
                // The message names this method, so a logged error shows whether a lookup by
                // number or a list query failed.
                result.ErrMessage = "error from BillDataService.SelectByNo():" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 插入接口
        /// </summary>
        public SQLResult<SaleOrderData> Insert(SaleOrderData _memberData)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();
            try
            {
                this.GetServiceUrl();
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberService.Insert():" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 更新接口
        /// </summary>
        public SQLResult<SaleOrderData> Update(SaleOrderData _memberData)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();
            try
            {
                this.GetServiceUrl();
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberService.Insert():" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取服务地址
        /// </summary>
        private string GetServiceUrl()
        {
            string ServiceUrl = SysConfig.WebApiHost + "/xxxxxxx";
            return ServiceUrl;
        }

        /// <summary>
        /// 获取单据列表地址
        /// </summary>
        private string BillMastersUrl()
        {
            // The path is appended to WebApiHost with no separator, so WebApiHost must end with a
            // slash for the URL to be well formed.
            string Serviceurl = SysConfig.WebApiHost + "api/clientbill/querybillmasters";
            return Serviceurl;
        }

        /// <summary>
        /// 查询单据地址
        /// </summary>
        private string QueryBill()
        {
            // Like BillMastersUrl, this relies on WebApiHost ending with a slash.
            string Serviceurl = SysConfig.WebApiHost + "api/clientbill/query";
            return Serviceurl;
        }

        /// <summary>
        /// 获取单据列表参数(session登录后 不用认证)
        /// </summary>
        private JObject ReqBillCheckQuery(string _fromDate, string _toData)
        {
            // The date strings go out exactly as passed in, with no parsing or format check, so
            // the caller must supply the format the API accepts.
            JObject bizObj = new JObject
            {
                {"BeginDate",_fromDate},
                {"EndDate",_toData}
            };
            // JObject is a reference type, so any change SetApiRequst makes to bizObj is part of
            // the body that the caller posts.
            RequestService.SetApiRequst(bizObj);
            return bizObj;
        }

        /// <summary>
        /// 查询单据参数(session登录后 不用认证)
        /// </summary>
        private JObject ReqQueryBill(string orderNo)
        {
            // The bill number is sent unchanged; an empty or null number is not rejected here and
            // is left to the server.
            JObject bizObj = new JObject
            {
                {"BillNo",orderNo}
            };
            RequestService.SetApiRequst(bizObj);
            return bizObj;
        }

        /// <summary>
        /// 转换返回的数据
        /// </summary>
        public void ToBills(List<SaleOrderData> saleOrderDatas, string _json)
        {
            // The response must be a JSON object: a bare array makes the cast throw, and a missing
            // Bills key yields null, so the foreach below throws and the caller reports the
            // exception.
            JObject jo = (JObject)JsonConvert.DeserializeObject(_json);
            JArray bills = (JArray)jo["Bills"];
            foreach (JToken _data in bills)
            {
                SaleOrderData saleOrderData = new SaleOrderData();
                // Fields read with a plain indexer and ToString are required: a key absent from
                // the object yields null and ToString throws, aborting the whole list. In this
                // loop only FlowNo, ThirdFlowNo, TakeNo and AreaName are guarded, and a JSON null
                // value gives empty text rather than an exception.
                string hexId = _data["HexId"].ToString();
                string clientCode = _data["ClientCode"].ToString();
                saleOrderData.OrderNo = _data["BillNo"].ToString();//单号
                // decimal.Parse uses the current culture, so whether text such as "12.50" parses
                // depends on the machine's decimal separator.
                saleOrderData.SaleAmount = decimal.Parse(_data["SaleMoney"].ToString());//总消费金额
                saleOrderData.CardNo = _data["CardNo"].ToString();//预存用的
                saleOrderData.FlowNo = _data["FlowNo"] == null ? "" : _data["FlowNo"].ToString(); //tip号
                saleOrderData.ThirdFlowNo = _data["ThirdFlowNo"] == null ? "" : _data["ThirdFlowNo"].ToString(); //第三方订单号
                saleOrderData.TakeNo = _data["TakeNo"] == null ? "" : _data["TakeNo"].ToString();//取餐号
                // AreaName keeps its default when the key is absent or when its text is "null" in
                // any letter case, such as "NULL"; any other text, including empty text, is
                // copied.
                if (_data["AreaName"] != null && _data["AreaName"].ToString().ToLower() != "null")
                {
                    saleOrderData.AreaName = _data["AreaName"].ToString();//桌位
                }
                // Enum.Parse accepts either a member name or a numeric string. An unknown name
                // throws ArgumentException, while a number that matches no defined member is
                // accepted as it stands.
                saleOrderData.DiscountType = (DiscountType)Enum.Parse(
                    typeof(DiscountType), _data["DiscountType"].ToString());
                ToOrderType(saleOrderData, _data);//订单类型
                ToMemder(saleOrderData, _data);//处理会员数据
                // Only the operator code is filled in; every other UserData member keeps its
                // default.
                UserData persons = new UserData
                {
                    UserCode = _data["OperatorCode"].ToString()//操作人
                };
                saleOrderData.OperatorData = persons;//操作人
                saleOrderData.Memo = _data["Memo"].ToString();// 备注

                OrderCustomerData customer = new OrderCustomerData
                {
                    CustomerName = _data["CusName"].ToString(),//名字
                    Telephone = _data["CusPhone"].ToString()//电话
                };
                customer.CustomerName = _data["CustNum"].ToString();//就餐人数
                saleOrderData.CustomerInfo = customer;//客户数据
                // BillDate and EndBillDate both receive the OperDate text unchanged, with no date
                // parsing.
                saleOrderData.BillDate = _data["OperDate"].ToString();

                saleOrderData.EndBillDate = _data["OperDate"].ToString();//日期
                saleOrderData.SourceBillNo = _data["SourceBillNo"].ToString();//交易退款单号
                saleOrderData.ReturnReason = _data["ReturnReason"].ToString();//交易退款原因
                ToReturnBillInfos(saleOrderData, _data["ReturnBillInfos"]);//退款信息
                // The status text is handed over as a string and parsed into OrderState by
                // ToMobileOrderStatus.
                ToMobileOrderStatus(saleOrderData, _data["MobileOrderStatus"].ToString());//订单状态
                saleOrderData.PayState = (OrderPayState)Enum.Parse(//支付状态
                    typeof(OrderPayState), _data["PayStatus"].ToString());
                // ToSaleFlows is given the whole bill token and reads SaleFlows from it, while
                // ToPayFlow receives the PayFlows array directly; a missing array makes either of
                // them throw.
                ToSaleFlows(saleOrderData, _data);//点单的数据列表
                ToPayFlow(saleOrderData, _data["PayFlows"]);//支付流水
                // The bill joins the list only after every step above has succeeded, so a failure
                // in any of them leaves this bill out.
                saleOrderDatas.Add(saleOrderData);
                string isTakeAway = _data["IsTakeAway"].ToString();
            }
        }

        /// <summary>
        /// 转换返回的数据
        /// </summary>
        public void ToBill(SaleOrderData saleOrderData, string _json)
        {
            // Maps the same fields as ToBills, but from the single object under the Bill key, and
            // writes into the instance the caller passes in. A missing Bill key gives null, and
            // the first field access then throws.
            JObject jo = (JObject)JsonConvert.DeserializeObject(_json);
            JToken jsonClientBill = jo["Bill"];
            saleOrderData.OrderNo = jsonClientBill["BillNo"].ToString();//单号
            saleOrderData.SaleAmount = decimal.Parse(jsonClientBill["SaleMoney"].ToString());//总消费金额
            saleOrderData.CardNo = jsonClientBill["CardNo"].ToString();//预存用
            saleOrderData.FlowNo = jsonClientBill["FlowNo"] == null ? "" : jsonClientBill["FlowNo"].ToString(); //tip号
            saleOrderData.ThirdFlowNo = jsonClientBill["ThirdFlowNo"] == null ? "" : jsonClientBill["ThirdFlowNo"].ToString(); //第三方订单号
            saleOrderData.TakeNo = jsonClientBill["TakeNo"] == null ? "" : jsonClientBill["TakeNo"].ToString();//取餐号
            // Uses the same absent-or-"null" rule for AreaName as ToBills.
            if (jsonClientBill["AreaName"] != null && jsonClientBill["AreaName"].ToString().ToLower() != "null")
            {
                saleOrderData.AreaName = jsonClientBill["AreaName"].ToString();//桌位
            }
            saleOrderData.DiscountType = (DiscountType)Enum.Parse(//折扣类型
                typeof(DiscountType), jsonClientBill["DiscountType"].ToString());
            // ToOrderType must run before ToReturnBillInfos below, as explained at that method.
            ToOrderType(saleOrderData, jsonClientBill);//订单类型
            ToMemder(saleOrderData, jsonClientBill);//处理会员数据
            UserData persons = new UserData
            {
                UserCode = jsonClientBill["OperatorCode"].ToString()//操作人
            };
            saleOrderData.OperatorData = persons;//操作人
            saleOrderData.Memo = jsonClientBill["Memo"].ToString();// 备注
            OrderCustomerData customer = new OrderCustomerData
            {
                CustomerName = jsonClientBill["CusName"].ToString(),//名字
                Telephone = jsonClientBill["CusPhone"].ToString()//电话
            };
            customer.CustomerName = jsonClientBill["CustNum"].ToString();//就餐人数
            saleOrderData.CustomerInfo = customer;//客户数据
            saleOrderData.BillDate = jsonClientBill["OperDate"].ToString();//日期
            saleOrderData.EndBillDate = jsonClientBill["OperDate"].ToString();//日期
            saleOrderData.SourceBillNo = jsonClientBill["SourceBillNo"].ToString();//交易退款单号
            saleOrderData.ReturnReason = jsonClientBill["ReturnReason"].ToString();//交易退款原因
            ToReturnBillInfos(saleOrderData, jsonClientBill["ReturnBillInfos"]);//退款信息
            ToMobileOrderStatus(saleOrderData, jsonClientBill["MobileOrderStatus"].ToString());
            saleOrderData.PayState = (OrderPayState)Enum.Parse(//支付状态
                typeof(OrderPayState), jsonClientBill["PayStatus"].ToString());

            // Sale lines and payments are appended to the instance's existing ItemList and
            // PayList, so calling ToBill twice on one object would duplicate them.
            ToSaleFlows(saleOrderData, jsonClientBill);//点单的数据列表
            ToPayFlow(saleOrderData, jsonClientBill["PayFlows"]);//支付流水          

            string IsTakeAway = jsonClientBill["IsTakeAway"].ToString();



        }

        /// <summary>
        /// 订单类型
        /// </summary>
        private void ToOrderType(SaleOrderData _saleOrderData, JToken _saleway)
        {
            // An empty SaleWay returns early and leaves SaleType unchanged, but a missing SaleWay
            // key makes ToString throw here.
            if (string.IsNullOrEmpty(_saleway["SaleWay"].ToString()))
            {
                return;
            }
            var orderway = _saleway["SaleWay"].ToString();//订单类型     0收银窗1微扫2自助机3pad 4微信
            // Matching is on exact text. For example, "3" and "4" both give OrderType.Self, while
            // "5", " 0" or any other text falls through to default and leaves SaleType as it was.
            switch (orderway)
            {
                case "0": _saleOrderData.SaleType = OrderType.Store; break;
                case "1": _saleOrderData.SaleType = OrderType.RETURN; break;
                case "2": _saleOrderData.SaleType = OrderType.WX; break;
                case "3": _saleOrderData.SaleType = OrderType.Self; break;
                case "4": _saleOrderData.SaleType = OrderType.Self; break;
                default: break;
            }
        }

        /// <summary>
        /// 会员
        /// </summary>
        private void ToMemder(SaleOrderData saleOrderData, JToken _data)
        {

            MemberData member = new MemberData
            {
                HexMemberId = _data["HexMemberId"].ToString(), //16进制会员号
                MemberCode = _data["MemberCode"].ToString(), //会员号
                MemberName = _data["MemberName"].ToString() //会员姓名
            };
            ConsumeInfoData curConsume = new ConsumeInfoData
            {
                DiscountRate = short.Parse(_data["DiscountRate"].ToString()) //会员折扣率
            };
            member.CurrentConsumeInfoData = curConsume;//最近交易数据
            // int.Parse accepts only whole numbers, so a score sent as "10.0" throws.
            member.RemainScore = int.Parse(_data["RemainScore"].ToString());//会员积分
            // As with SaleMoney, the balance is parsed using the current culture.
            member.RemainAmount = decimal.Parse(_data["SavingRemainAmt"].ToString());//会员储值余额
            MemberTypeData memberTypeData = new MemberTypeData//会员类型
            {
                MemberTypeName = _data["MemberCategoryName"].ToString() //会员类型名称
            };
            member.MemberTypeData = memberTypeData;//会员类型数据
        }

        /// <summary>
        /// 订单状态
        /// </summary>
        private void ToMobileOrderStatus(SaleOrderData saleOrderData, JToken _data)
        {
            // The caller's string is wrapped implicitly as a JValue, and ToString returns the same
            // text; Enum.Parse then maps it by name or by number.
            var _orderstatus = _data.ToString();
            if (_orderstatus != null)
            {
                saleOrderData.State = (OrderState)Enum.Parse(typeof(OrderState), _orderstatus);
            }
        }

        /// <summary>
        /// 售价列表
        /// </summary>
        private void ToSaleFlows(SaleOrderData saleOrderData, JToken _data)
        {
            // Lines with ItemSaleType "1" are package heads and "0" are single items; "2" lines
            // are attached only as children of a head, and any other type is skipped. Each head
            // triggers a full rescan of SaleFlows, so the work grows with the square of the line
            // count.
            foreach (JToken _item in _data["SaleFlows"])
            {
                SaleItemData saleItemData = new SaleItemData();
                ItemData itemData = new ItemData();
                if (_item["ItemSaleType"].ToString() == "1")//商品的类型 普通
                {
                    // ToItemData has to run before the inner scan, because it sets
                    // itemData.ItemId, which the child match depends on.
                    ToItemData(saleItemData, itemData, _item);//商品详细

                    //遍历数据 找出所有套餐的数据
                    foreach (JToken _items in _data["SaleFlows"])
                    {
                        if (_items["ItemSaleType"].ToString() == "2")//所属套餐
                        {
                            // The head's ItemId is compared as decimal text. For example, a head
                            // with HexItemId "1A" gets ItemId 26, so its child lines need
                            // PackageItemId "26". A "2" line whose PackageItemId matches no head
                            // is never added anywhere.
                            if (_items["PackageItemId"].ToString() == itemData.ItemId.ToString())//判断商品是否属于当前套餐
                            {
                                //追加到当前的子集列表
                                SaleItemData childSaleItemData = new SaleItemData();
                                ItemData childItemData = new ItemData();
                                ToItemData(childSaleItemData, childItemData, _items);//子集商品详细
                                // Each child is recorded twice: its SaleItemData goes under the
                                // head's SaleItemData, and its ItemData goes under the head's
                                // ItemData with ParentId set to the head's ItemId.
                                saleItemData.ChildItems.Add(childSaleItemData);//追加到主集的字集列表
                                childItemData.ParentId = itemData.ItemId;//设置子集商品的父对象                            
                                itemData.ChildItems.Add(childItemData);//追加到当前商品的子集列表
                            }
                        }
                    }
                    // The head is added to the order after all its children are collected, so
                    // ItemList keeps the order in which heads and single items appear in
                    // SaleFlows.
                    saleOrderData.ItemList.Add(saleItemData);//所属订单的商品列表
                }
                else if (_item["ItemSaleType"].ToString() == "0")
                {//单品类型
                    ToItemData(saleItemData, itemData, _item);//商品详细                    
                    saleOrderData.ItemList.Add(saleItemData);
                }
            }
        }

        /// <summary>
        /// 商品附属属性数据
        /// </summary>
        private List<AttachPropertyItemData> ToSaleFlowIngredientData(string _SaleFlowIngredientjson)
        {
            // Empty or null text gives an empty list. Otherwise the text must be a JSON array, and
            // a field holding a JSON null reaches here as empty text.
            if (string.IsNullOrEmpty(_SaleFlowIngredientjson))
            {
                return new List<AttachPropertyItemData>();
            }
            JArray jArray = (JArray)JsonConvert.DeserializeObject(_SaleFlowIngredientjson);
            List<AttachPropertyItemData> att = new List<AttachPropertyItemData>();
            foreach (var sf in jArray)
            {
                AttachPropertyItemData attachItem = new AttachPropertyItemData();
                // Each kind of attached property gets its own code: condiments here, "taste" in
                // ToFlavorsJson and "spec" in ToItemSpecNameData. This keeps the three kinds apart
                // once they share one AttachPropertyItemList.
                attachItem.PropertyCode = "condiments";
                attachItem.PropertyItemName = sf["Name"].ToString();
                // Both numbers are parsed with the current culture, and a missing Name, Qty or
                // Price key throws.
                attachItem.Quantity = decimal.Parse(sf["Qty"].ToString());
                attachItem.Price = decimal.Parse(sf["Price"].ToString());

                att.Add(attachItem);
            }
            return att;
        }


        /// <summary>
        /// 拿到味道列表
        /// </summary>
        private List<AttachPropertyItemData> ToFlavorsJson(string _Flavorsjson)
        {
            if (string.IsNullOrEmpty(_Flavorsjson))
            {
                return new List<AttachPropertyItemData>();
            }
            // As in ToSaleFlowIngredientData, the text must be a JSON array or empty.
            JArray jArray = (JArray)JsonConvert.DeserializeObject(_Flavorsjson);
            List<AttachPropertyItemData> att = new List<AttachPropertyItemData>();
            foreach (var sf in jArray)
            {
                AttachPropertyItemData attachItem = new AttachPropertyItemData();
                attachItem.PropertyCode = "taste";
                // HexId is read as base 16, so "1F" becomes 31. Up to 16 hex digits are accepted,
                // and a value with the top bit set, such as "FFFFFFFFFFFFFFFF", becomes negative
                // (-1). The same number fills both PropertyId and PropertyItemId.
                attachItem.PropertyId = System.Convert.ToInt64(sf["HexId"].ToString(), 16); 
                attachItem.PropertyItemId = System.Convert.ToInt64(sf["HexId"].ToString(),16);
                attachItem.PropertyItemName = sf["Name"].ToString();
                attachItem.Price = decimal.Parse(sf["Price"].ToString());
                att.Add(attachItem);
            }
            return att;
        }

        /// <summary>
        /// 商品规格
        /// </summary>
        private List<AttachPropertyItemData> ToItemSpecNameData(string _ItemSpecName)
        {
            // The spec is plain text, not JSON: non-empty text gives exactly one entry with only
            // its code and name set.
            if (string.IsNullOrEmpty(_ItemSpecName))
            {
                return new List<AttachPropertyItemData>();
            }
            AttachPropertyItemData attachItem = new AttachPropertyItemData();
            List<AttachPropertyItemData> att = new List<AttachPropertyItemData>();
            attachItem.PropertyCode = "spec";
            attachItem.PropertyItemName = _ItemSpecName;
            att.Add(attachItem);
            return att;
        }

        /// <summary>
        /// 支付流水
        /// </summary>
        private void ToPayFlow(SaleOrderData saleOrderData, JToken _data)
        {
            // A missing PayFlows key gives null, and the foreach then throws. An empty array adds
            // no payments.
            foreach (JToken _item in _data)
            {
                PayItemData payItemData = new PayItemData();
                PayModeData payModeData = new PayModeData();
                // RowNo and PaymentId must be whole-number text within the Int32 range.
                payItemData.RowNo = int.Parse(_item["RowNo"].ToString());//支付数据ID
                payItemData.PayId =int.Parse(_item["PaymentId"].ToString());
                // CurrencyId and CurrencyRate are stored on the per-payment PayModeData, not on
                // the PayItemData.
                payModeData.CurrencyId = long.Parse(_item["CurrencyId"].ToString());//支付方式ID
                payModeData.CurrencyRate = decimal.Parse(_item["CurrencyRate"].ToString());//支付方式汇率
                payItemData.PayAmount = decimal.Parse(_item["PayAmt"].ToString());//支付金额
                payItemData.PayCardNo = _item["PayCardNo"].ToString();//支付卡号
                payItemData.PayQrCode = _item["PayQrCode"] == null ? "" : _item["PayQrCode"].ToString(); //支付二维码号
                payItemData.ReferenceNo = _item["ReferenceNo"] == null ? "" : _item["ReferenceNo"].ToString(); //参考号
                payItemData.TerminalNo = _item["TerminalNo"] == null ? "" : _item["TerminalNo"].ToString(); // 终端号
                // A missing IsDeposit key gives false. bool.Parse ignores letter case, so both the
                // JSON literal true (whose ToString is "True") and the text "true" parse, while
                // "1" throws.
                payItemData.IsDeposit = _item["IsDeposit"] == null ? false : bool.Parse(_item["IsDeposit"].ToString()); ; //是否押金   

                payItemData.PayScore = int.Parse(_item["PayScore"].ToString());//支付积分
                payItemData.PayOrderNo = _item["PayOrderNo"].ToString();
                payItemData.Memo = _item["Memo"].ToString();
                payModeData.PayModeCode = _item["PaymentCode"].ToString();//支付代码
                payModeData.PayModeName = _item["PaymentName"].ToString();//支付名称
                payModeData.CurrencyName = _item["CurrencyName"].ToString();//支付币种名称
                payItemData.PayMode = payModeData;
                // Payments are appended in the order of the PayFlows array.
                saleOrderData.PayList.Add(payItemData);
            }
        }

        /// <summary>
        /// 商品数据ItemData
        /// </summary>
        private void ToItemData(SaleItemData saleItemData, ItemData _itemData, JToken _item)
        {
            // RecNo keeps RowNo as text, unlike ToPayFlow, which parses its RowNo as an integer.
            saleItemData.RecNo = _item["RowNo"].ToString();//RowNo
            saleItemData.DiscountType = (DiscountType)Enum.Parse(//折扣类型
                   typeof(DiscountType), _item["DiscountType"].ToString());
            saleItemData.SalePrice = decimal.Parse(_item["Price"].ToString());//单价
            saleItemData.SaleQuantity = decimal.Parse(_item["Qty"].ToString());//数量
            saleItemData.Memo = _item["Memo"].ToString();//备注
            saleItemData.ReturnQuantity = decimal.Parse(_item["ReturnQty"].ToString());//退货
            // AddRange appends, so the list ends up with condiments first, then flavours, then at
            // most one spec entry, after anything already present.
            saleItemData.AttachPropertyItemList.AddRange(ToSaleFlowIngredientData(_item["SaleFlowIngredient"].ToString()));//某种菜的附属属性列表（加料）
            saleItemData.AttachPropertyItemList.AddRange(ToFlavorsJson(_item["FlavorList"].ToString()));// 口味列表
            saleItemData.AttachPropertyItemList.AddRange(ToItemSpecNameData(_item["ItemSpecName"].ToString()));//商品规格数据列表 
            saleItemData.TPPaidMeg = _item["TPPaidMeg"].ToString();//第三方返回订单信息
            // The hex id is read as a 32-bit value and then widened to long. For example,
            // "FFFFFFFF" becomes -1, and nine or more hex digits throw OverflowException.
            _itemData.ItemId= (long)Convert.ToInt32(_item["HexItemId"].ToString(),16);
            _itemData.ItemCode = _item["ItemCode"].ToString();//订单详细 食物代码
            _itemData.ItemName = _item["ItemName"].ToString();//订单详细 食物名称
            // Only a missing key is guarded here; unlike ToItemDetail, the text "null" is copied
            // as it stands.
            if (_item["UnitName"] != null)
            {
                _itemData.UnitName = _item["UnitName"].ToString();//单位名称
            }
            // CategoryId is parsed as int and then widened to long, so values beyond the Int32
            // range throw even though the field is long.
            _itemData.CategoryId = (long)int.Parse(_item["CategoryId"].ToString());//分类号
            _itemData.PriceData = new ItemPriceData();
            // The retail price comes from OriginalPrice, while SalePrice above comes from Price,
            // so a discounted line carries both figures.
            _itemData.PriceData.RetailPrice = decimal.Parse(_item["OriginalPrice"].ToString());//零售价是菜品的原始价格
            saleItemData.ItemData = _itemData;
        }

        /// <summary>
        /// 转换退货信息
        /// </summary>
        private void ToReturnBillInfos(SaleOrderData _saleOrderData, JToken _jToken)
        {
            // A non-empty ReturnBillInfos array always turns the order into OrderType.RETURN. That
            // overrides whatever ToOrderType set earlier, so this call has to stay after
            // ToOrderType. An empty array leaves SaleType unchanged.
            foreach (JToken _data in _jToken)
            {
                // The check leaves SaleType unchanged when it is already RETURN; each array entry
                // also adds one ReturnInfoData.
                if (_saleOrderData.SaleType != OrderType.RETURN)
                {
                    _saleOrderData.SaleType = OrderType.RETURN;
                }
                ReturnInfoData returnInfoData = new ReturnInfoData();
                // Qty and Amt are parsed with the current culture, like the other amounts.
                returnInfoData.Quantity = decimal.Parse(_data["Qty"].ToString());// 退货量
                returnInfoData.SaleMoney = decimal.Parse(_data["Amt"].ToString());//退货金额
                // DateTime.Parse also uses the current culture, and a date it cannot read throws,
                // aborting the whole bill conversion.
                returnInfoData.OperDate = DateTime.Parse(_data["OperDate"].ToString());//退货日期
                returnInfoData.OperCode = _data["OperCode"].ToString();//退货人
                returnInfoData.Reason = _data["Reason"].ToString();//退货原因 
                _saleOrderData.ReturnInfoList.Add(returnInfoData);
            }
        }

        /// <summary>
        /// 模糊带出来的商品数据数据ItemData
        /// </summary>
        private void ToItemDetail(ItemData _itemData, JToken _item)
        {
            // Fills only the code, name, unit and category; ItemId, prices and children are left
            // as they were.
            _itemData.ItemCode = _item["ItemCode"].ToString();//订单详细 食物代码
            _itemData.ItemName = _item["ItemName"].ToString();//订单详细 食物名称
            // Here, unlike in ToItemData, the text "null" in any letter case counts as absent for
            // UnitName.
            if (_item["UnitName"] != null && _item["UnitName"].ToString().ToLower() != "null")
            {
                _itemData.UnitName = _item["UnitName"].ToString();//单位名称
            }
            // The same Int32 range limit as in ToItemData applies to CategoryId.
            _itemData.CategoryId = (long)int.Parse(_item["CategoryId"].ToString());//分类号
        }

        /// <summary>
        /// 读json文件
        /// </summary>
        private string GetJsonText(string name)
        {
            byte[] byData = new byte[99999];
            char[] charData = new char[1000];

            FileStream fs = new FileStream("D:\\json" + name + ".txt", FileMode.Open);
            StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding("UTF-8"));
            fs.Seek(0, SeekOrigin.Begin);
            fs.Read(byData, 0, byData.Length);

            Decoder decoder = Encoding.Default.GetDecoder();
            fs.Close();
            return Encoding.Default.GetString(byData);
        }
    }
}
