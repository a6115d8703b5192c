/*
 * Saves a checkout order into the local temporary-bill table and then does the follow-up work.
 * That work records a settle statistic, queues the order for call numbering, marks its desk as
 * waiting for payment, and may drop the call-number entry of a fully returned original order.
 * Before the save, the order's operator, payer id and take number are filled in from the logged-in
 * session. Smaller members count temporary orders, run promotion calculation, load the shared
 * attach properties, clear one kind of unaccepted order and change an order's operator. Fixed
 * sample orders, items and payments are built for print tests.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberType;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CallNumber;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.TakeNo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder
{
	/// <summary>
	/// 销售订单
	/// </summary>
	public partial class SaleOrderProxy
	{
		#region public 公共方法
		/// <summary>
		/// 提单临时表
		/// </summary>
		/// <param name="noupload">新增临时单之前不上传已有的临时单</param>
		/// <returns></returns>
		public SQLResult<SaleOrderData> SaveToTemporaryBill(SaleOrderData _saleOrderData, string orderNo, bool noupload = false, SaleOrderData defaultOrderData = null, string source = "")
		{
			DeskService deskService;
			// retResult is only returned by the early exit for a failed Pad connection. Every
			// other path returns the DAO result, retsql.
			SQLResult<SaleOrderData> retResult = new SQLResult<SaleOrderData>();
			TemporaryBillDao tempOrderDao = new TemporaryBillDao();
			try
			{
				// The connection check only runs for Order-type sales that come from a Pad,
				// because && short-circuits. If TryConnect returns false, nothing is saved and the
				// caller gets only the error message.
				if (_saleOrderData.SaleType == OrderType.Order && _saleOrderData.FromType == OrderFromType.Pad && !DataSyncProxy.TryConnect())
				{
					retResult.ErrMessage = "连接主收银失败";
					return retResult;
				}
				//商米下POS机抹除再操作，导致缺少此值
				if (_saleOrderData.OperatorData == null || _saleOrderData.OperatorData.UserId <= 0)
				{
					// Falls back to the logged-in operator when the order has no operator or a
					// non-positive UserId.
					_saleOrderData.OperatorData = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData;
				}
				//防止UserId 和PayOperId 不一致导致的数据新增异常。ro 服务器检测，相同数据同一时间只能有一次成功的新增操作
				if (_saleOrderData.PayOperId != SysEnvironment.LoginData.OperatorData.UserId)
				{
					// The mismatch is only logged as an exception entry. The payer id is then
					// forced to the logged-in user, so the save always carries the current login's
					// id.
					GLog.Instance.WriteLog($"结账暂存表时,PayOperId和登录人不一致:OrderNo:{_saleOrderData.OrderNo},PayOperId:{_saleOrderData.PayOperId},UserId:{SysEnvironment.LoginData.OperatorData.UserId}", GLogEnum.Exception);
					_saleOrderData.PayOperId = SysEnvironment.LoginData.OperatorData.UserId;
				}
				//取消“处理中”订单拆分，所有订单都要生成取号号码
				if (string.IsNullOrEmpty(_saleOrderData.TakeNo))
				{
					// A take number is only requested when the order has none. If the proxy
					// reports an error, TakeNo stays empty and the save still goes ahead.
					SQLResult<string> result = TakeNoProxy.Instance.GetCurrentTakeNo();
					if (string.IsNullOrEmpty(result.ErrMessage))
					{
						//当前模块就需要重新设置OrderData的取号
						_saleOrderData.TakeNo = result.Data;
						_saleOrderData.TakeNo = result.Data;
					}
				}
			}
			catch (Exception ex)
			{
				// An exception from the connection check, the operator lookup or the take-number
				// step is only logged here. Control then falls through to the save below, so an
				// exception does not trigger the early return.
				GLog.Instance.WriteLog($"结账暂存表时，主副收银同步异常:{ex.Message}{ex.StackTrace}");
			}
			// The returned result is this DAO result as it stands. The follow-up steps below do
			// not change it, even when they run.
			var retsql = tempOrderDao.SaveToTemporaryBill(_saleOrderData, orderNo, noupload, source);
			// Statistics, call numbering and desk state are only touched when the save reported no
			// error message.
			if (string.IsNullOrEmpty(retsql.ErrMessage))
			{
				//统计
				PosFuncClickStatisticsDao posFuncClickStatisticsDao = new PosFuncClickStatisticsDao();
				posFuncClickStatisticsDao.InsertOrUpdateFuncStatistics(_saleOrderData.TenantId, _saleOrderData.BranchId, PosFunction.Settle, "");

				//更新订单队列信息
				CallNumberProxy.Instance.InsertData(_saleOrderData);
				deskService = new DeskService();
				// DeskData must be non-null here. Its state is set on the order object first, then
				// sent on a thread-pool task that is not awaited, so this method returns without
				// waiting for the upload and never sees its exceptions.
				_saleOrderData.DeskData.UseState = DeskState.WattingPaying;
				Task.Factory.StartNew(() =>
				{
					deskService.UploadDeskState(new List<DeskData>() { _saleOrderData.DeskData });
				});
				// A negative total quantity marks a return order, and defaultOrderData is read as
				// the order being returned. If the original quantity equals the returned quantity
				// plus the current quantity, taken as absolute values, the original's call-number
				// entry is deleted. For example, original 5, return info -2 and current -3 gives 2
				// + 3 = 5, so the entry is deleted. With original 6 it would stay.
				decimal nowQuantity = _saleOrderData.ItemList.Sum(f => f.SaleQuantity);
				if (nowQuantity < 0 && defaultOrderData != null)
				{
					decimal refuseQ = _saleOrderData.ReturnInfoList.Sum(f => f.Quantity);
					decimal oldQ = defaultOrderData.ItemList.Sum(f => f.SaleQuantity);
					if (oldQ == Math.Abs(refuseQ) + Math.Abs(nowQuantity))
						CallNumberProxy.Instance.DeleteByBillNo(defaultOrderData.OrderNo);
				}
			}
			return retsql;
		}
		/// <summary>
		/// 取临时表里订单的数量
		/// </summary>
		/// <param name="tenantId">租户Id</param>
		/// <returns></returns>
		public SQLResult<int> GetTemporaryOrderCount(long tenantId)
		{
			// Delegates directly to the DAO for the given tenant and passes its result back
			// unchanged.
			var temporaryBillDao = new TemporaryBillDao();
			var result = temporaryBillDao.GetTemporaryOrderCount(tenantId);
			return result;
		}
		/// <summary>
		/// 计算促销
		/// </summary>
		/// <param name="_saleOrderData"></param>
		/// <returns></returns>
		public SQLResult<bool> CalculatePromotion(SaleOrderData _saleOrderData, ReferParameter _referParameters)
		{
			// A new Calculator is created on each call. The result, including any error message,
			// comes straight from Calculate.
			Calculator calculator = new Calculator();
			return calculator.Calculate(_saleOrderData, _referParameters);
		}

		/// <summary>
		/// Loads the attach properties for one fixed item id under the logged-in tenant and branch.
		/// Data stays null when the list is null or empty, and any exception is turned into
		/// ErrMessage instead of being thrown.
		/// </summary>
		public SQLResult<List<AttachPropertyData>> SelectPublicAttach()
		{
			SQLResult<List<AttachPropertyData>> ret = new SQLResult<List<AttachPropertyData>>();
			try
			{
				ItemDao itemdao = new ItemDao();
				//挂公共品项的附属属性
				ItemData pubItemData = new ItemData();
				pubItemData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
				pubItemData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
				pubItemData.ItemId = 999999999999L;
				// The lookup is called with a null first argument. Its results are read back from
				// pubItemData.AttachPropertyList.
				itemdao.AttachProperties(null, pubItemData);
				if (pubItemData.AttachPropertyList != null && pubItemData.AttachPropertyList.Count > 0)
				{
					ret.Data = pubItemData.AttachPropertyList;
				}
			}
			catch (Exception ex)
			{
				ret.ErrMessage = string.Format("error from SaleOrderDao.SelectPublicAttach():{0}", ex.Message);
			}
			return ret;
		}
		#endregion

        #region VSSFT接口

        /// <summary>
        /// 删除VSSFT未接单的订单
        /// </summary>
        /// <returns></returns>
        public void DeleteWctUnReceiveOrder()
        {
            // Delegates to the DAO. Nothing is returned, so callers cannot tell how many orders
            // were removed or whether it failed.
            SaleOrderDao dao = new SaleOrderDao();
            dao.DeleteWctUnReceiveOrder();
        }
        #endregion

        #region other
        /// <summary>
        /// Builds a fixed sample order for print testing, stamped with the logged-in tenant and
        /// branch and the current time. State and PayState are assigned twice, and the later values
        /// win, so the order ends as Paying with a partial pay state.
        /// </summary>
        public SaleOrderData TestSaleOrderData()
		{
			SaleOrderData saleOrderData = new SaleOrderData();
			//订单号，用以标识送端的唯一一次订单提交
			saleOrderData.OrderNo = "TTT202011091427380001";
			saleOrderData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
			saleOrderData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
			saleOrderData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
			saleOrderData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
			saleOrderData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
			saleOrderData.SaleAmount = 27;//销售金额
			saleOrderData.CardNo = "桌一";
			saleOrderData.FlowNo = "2";
			saleOrderData.ThirdFlowNo = "3";
			saleOrderData.TakeNo = "123";
			saleOrderData.DiscountRate = 100;
			saleOrderData.DiscountType = DiscountType.AllOrderDiscount;
			saleOrderData.ConsumerCount = 10;
			saleOrderData.SaleType = OrderType.Order;
			saleOrderData.FromType = OrderFromType.Pad;
			saleOrderData.State = OrderState.Service;
			saleOrderData.PayState = OrderPayState.Part;
			saleOrderData.DeskList = new List<DeskData>();//业务台位信息
			var member = new MemberData();
			member.MemberId = 10086;
			member.MemberCode = "10086";
			member.MemberName = "10086";
			member.CurrentConsumeInfoData = new ConsumeInfoData();
			member.CurrentConsumeInfoData.DiscountRate = 80;
			member.RemainScore = 999;
			member.RemainAmount = 999;
			member.MemberTypeData = new MemberTypeData();
			member.MemberTypeData.MemberTypeName = "金卡";
			member.MemberTypeData.IsSaving = "1";
			saleOrderData.MemberInfo = member;
			var operatorData = new UserData();//操作员
			operatorData = SysEnvironment.LoginData.OperatorData;
			saleOrderData.OperatorData = operatorData;
			saleOrderData.Memo = "测试打印数据，金额数据不一定准确";
			var customer = new OrderCustomerData();
			customer.CustomerName = "示例餐饮门店";
			customer.Telephone = "12345678910";
			saleOrderData.CustomerInfo = customer;
			saleOrderData.BillDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			saleOrderData.EndBillDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			saleOrderData.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			saleOrderData.SourceBillNo = "TEST888021903181123070000";
			saleOrderData.ReturnReason = "测试退款数据";
			saleOrderData.State = OrderState.Paying;
			saleOrderData.PayState = OrderPayState.Part;
			saleOrderData.ItemList = new List<SaleItemData>();
			// The loop runs once, so the order ends with exactly two items: one from the loop and
			// one added after it.
			for (int i = 0; i < 1; i++)
			{
				saleOrderData.ItemList.Add(TestSaleItemData("鸡蛋炒饭"));
			}
			saleOrderData.ItemList.Add(TestSaleItemData("十位自定义测试品项名"));
			saleOrderData.PayList = new List<PayItemData>();
			// Four payments are added. Each comes from TestPayItemData at 13.5, so the payments
			// total 54, which does not match SaleAmount 27.
			saleOrderData.PayList.Add(TestPayItemData("云付微信支付"));
			saleOrderData.PayList.Add(TestPayItemData("云付支付宝支付"));
			saleOrderData.PayList.Add(TestPayItemData("储值卡"));
			saleOrderData.PayList.Add(TestPayItemData("现金"));
			return saleOrderData;
		}

		/// <summary>
		/// Builds the same sample order as TestSaleOrderData. The only difference is that FromType
		/// is WebTotalCashiers instead of Pad.
		/// </summary>
		public SaleOrderData TestSaleTotalOrderData()
		{
			SaleOrderData saleOrderData = new SaleOrderData();
			//订单号，用以标识送端的唯一一次订单提交
			saleOrderData.OrderNo = "TTT202011091427380001";
			saleOrderData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
			saleOrderData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
			saleOrderData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
			saleOrderData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
			saleOrderData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
			saleOrderData.SaleAmount = 27;//销售金额
			saleOrderData.CardNo = "桌一";
			saleOrderData.FlowNo = "2";
			saleOrderData.ThirdFlowNo = "3";
			saleOrderData.TakeNo = "123";
			saleOrderData.DiscountRate = 100;
			saleOrderData.DiscountType = DiscountType.AllOrderDiscount;
			saleOrderData.ConsumerCount = 10;
			saleOrderData.SaleType = OrderType.Order;
			saleOrderData.FromType = OrderFromType.WebTotalCashiers;
			saleOrderData.State = OrderState.Service;
			saleOrderData.PayState = OrderPayState.Part;
			saleOrderData.DeskList = new List<DeskData>();//业务台位信息
			var member = new MemberData();
			member.MemberId = 10086;
			member.MemberCode = "10086";
			member.MemberName = "10086";
			member.CurrentConsumeInfoData = new ConsumeInfoData();
			member.CurrentConsumeInfoData.DiscountRate = 80;
			member.RemainScore = 999;
			member.RemainAmount = 999;
			member.MemberTypeData = new MemberTypeData();
			member.MemberTypeData.MemberTypeName = "金卡";
			member.MemberTypeData.IsSaving = "1";
			saleOrderData.MemberInfo = member;
			var operatorData = new UserData();//操作员
			operatorData = SysEnvironment.LoginData.OperatorData;
			saleOrderData.OperatorData = operatorData;
			saleOrderData.Memo = "测试打印数据，金额数据不一定准确";
			var customer = new OrderCustomerData();
			customer.CustomerName = "示例餐饮门店";
			customer.Telephone = "12345678910";
			saleOrderData.CustomerInfo = customer;
			saleOrderData.BillDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			saleOrderData.EndBillDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			saleOrderData.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			saleOrderData.SourceBillNo = "TEST888021903181123070000";
			saleOrderData.ReturnReason = "测试退款数据";
			saleOrderData.State = OrderState.Paying;
			saleOrderData.PayState = OrderPayState.Part;
			saleOrderData.ItemList = new List<SaleItemData>();
			for (int i = 0; i < 1; i++)
			{
				saleOrderData.ItemList.Add(TestSaleItemData("鸡蛋炒饭"));
			}
			saleOrderData.ItemList.Add(TestSaleItemData("十位自定义测试品项名"));
			saleOrderData.PayList = new List<PayItemData>();
			saleOrderData.PayList.Add(TestPayItemData("云付微信支付"));
			saleOrderData.PayList.Add(TestPayItemData("云付支付宝支付"));
			saleOrderData.PayList.Add(TestPayItemData("储值卡"));
			saleOrderData.PayList.Add(TestPayItemData("现金"));
			return saleOrderData;
		}

		/// <summary>
		/// Builds one sample sale line. categoryId only picks the category name: 1, 2 and -1 have
		/// their own names, and any other value gets the default name.
		/// </summary>
		public SaleItemData TestSaleItemData(string itemName = "鸡蛋炒饭", int categoryId = 1)
		{
			SaleItemData saleItemData = new SaleItemData();
			saleItemData.RowNo = 0;
			saleItemData.ServerRowNo = 0;
			ItemData ItemData = new ItemData();
			ItemData.ItemId = 1;
			ItemData.ItemCode = "1002";
			ItemData.ItemName = itemName;
			ItemData.CategoryId = categoryId;
			switch (categoryId)
			{
				case 1:
					ItemData.CategoryName = "小炒";
					break;
				case 2:
					ItemData.CategoryName = "用于测试的很长很长的长品项类别";
					break;
				case -1:
					ItemData.CategoryName = "临时菜";
					break;
				default:
					ItemData.CategoryName = "默认类别";
					break;
			}
			ItemPriceData itemPrice = new ItemPriceData();
			itemPrice.RetailPrice = 15;
			ItemData.PriceData = itemPrice;
			saleItemData.ItemData = ItemData;
			// A new Random is created on every call. Next(1, 10) excludes its upper bound, so the
			// quantity is 1 to 9. SaleAmount is 12 times that, so a quantity of 4 gives 48.
			Random random = new Random();
			saleItemData.SaleQuantity = random.Next(1, 10);
			saleItemData.DiscountType = DiscountType.AmtDiscount;
			saleItemData.Memo = "单品折扣";
			saleItemData.ActionType = SeleItemActionType.NewOrder;
			saleItemData.SalePrice = 12;
			saleItemData.SaleAmount = saleItemData.SalePrice * saleItemData.SaleQuantity;
			saleItemData.UnitName = "碟";
			List<AttachPropertyItemData> attachpropertylist = new List<AttachPropertyItemData>();
			//标题-口味
			for (int i = 0; i < 1; i++)
			{
				// Each of these loops runs once with i = 0, so each adds a single property with
				// the suffix 0, Price 0 and Quantity 1.
				AttachPropertyItemData attachpropertyitemdata = new AttachPropertyItemData()
				{
					PropertyCode = "taste",
					PropertyItemName = "口味" + i,
					Price = i * 1,
					Quantity = i + 1,
				};
				attachpropertylist.Add(attachpropertyitemdata);
			}
			//标题-加料
			for (int i = 0; i < 1; i++)
			{
				AttachPropertyItemData attachpropertyitemdata = new AttachPropertyItemData()
				{
					PropertyCode = "condiments",
					PropertyItemName = "加料" + i,
					Price = i * 1,
					Quantity = i + 1,
				};
				attachpropertylist.Add(attachpropertyitemdata);
			}
			//标题-规格
			AttachPropertyItemData attachpropertyitemdataspec = new AttachPropertyItemData()
			{
				PropertyCode = "spec",
				PropertyItemName = "规格",
				Price = 15,
				Quantity = 1,
			};
			attachpropertylist.Add(attachpropertyitemdataspec);
			saleItemData.AttachPropertyItemList = attachpropertylist;
			saleItemData.TPPaidMeg = "";
			return saleItemData;
		}

		/// <summary>
		/// Only the display name varies between sample payments. PayModeCode is always CASH, the
		/// amount is always 13.5 and the currency rate is always 1.
		/// </summary>
		public PayItemData TestPayItemData(string _payModeName = "现金")
		{
			var payItemData = new PayItemData()
			{
				RowNo = 1,
				PayId = 1,
				PayAmount = 13.5m,
				PayCardNo = "",
				PayScore = 0,
				PayOrderNo = "",
				Memo = "测试支付备注"
			};
			var payMode = new PayModeData();
			payMode.CurrencyId = 1;
			payMode.CurrencyRate = 1;
			payMode.PayModeCode = "CASH";
			payMode.PayModeName = _payModeName;
			payMode.CurrencyName = "人民币";
			payItemData.PayMode = payMode;
			return payItemData;
		}

		/// <summary>
		/// 改变订单操作员信息
		/// </summary>
		/// <param name="_saleOrderData"></param>
		/// <param name="_operCode"></param>
		public SaleOrderData UpdateSaleOrderOper(SaleOrderData _saleOrderData, string _operCode)
		{
			// A blank or whitespace code returns the very instance that was passed in, not the
			// Serial.Copy result used below.
			if (string.IsNullOrWhiteSpace(_operCode))
			{
				return _saleOrderData;
			}
			// Any changes go to retData, the object returned by Serial.Copy, rather than to
			// _saleOrderData itself.
			SaleOrderData retData = Serial.Copy(_saleOrderData) as SaleOrderData;
			OperatorDao OperatorDao = new OperatorDao();
			// The operator is looked up by code within the logged-in tenant. Only a non-null
			// result with no error message and non-null Data updates the order. Otherwise retData
			// is returned with its operator fields unchanged.
			var retOperData = OperatorDao.Select(0, _operCode, SysEnvironment.LoginData.OperatorData.TenantCode);
			if (retOperData != null
				&& string.IsNullOrEmpty(retOperData.ErrMessage)
				&& retOperData.Data != null)
			{
				var _operData = retOperData.Data;
				// UserCode comes from the requested code, not from the record that was found. Only
				// the name is taken from the lookup.
				retData.OperatorData.UserCode = _operCode;
				retData.OperatorData.UserName = _operData.Name;
			}
			return retData;
		}
		#endregion
	}
}
