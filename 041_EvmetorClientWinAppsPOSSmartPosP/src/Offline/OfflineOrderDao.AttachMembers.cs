/*
 * Loads related rows from the local database onto offline sale orders, and converts an in-memory
 * sale order into an offline order. Each Attach method takes either one order or a list, and the
 * single order wins whenever it is non-null. Each returns at once when there is no order and the
 * list is empty. AttachMember reads PayList, so the pay items must already be attached, and
 * AttachMemberType reads the MemberInfoList that AttachMember fills. Conversion first builds the
 * base fields, then adds sale items and pay items to that same object.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberType;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Offline
{
    public partial class OfflineOrderDao
    {
        /// <summary>
        /// Runs one query for the whole call, built by GetSQL from the query object. It then hands
        /// out the rows either as a whole or split per order by TenantId and OrderNo. The query
        /// object's Action is overwritten, so the caller's instance keeps "attach_payitem"
        /// afterwards.
        /// </summary>
        public void AttachPayV1(OfflineOrderQuery _saleOrderQuery, OfflineOrderData _offlineOrderData, List<OfflineOrderData> _orderList, DbConnection _conn)
        {
            // When a single order is given the list is never touched and may be null. With no
            // single order the list must be non-null.
            if (_offlineOrderData == null && _orderList.Count == 0)
            {
                return;
            }
            _saleOrderQuery.Action = "attach_payitem";
            SQLStatementData sqlData = GetSQL(_saleOrderQuery, _conn);
            DataTable dt = ComEntityBase.Select(sqlData.SQL, sqlData.Parameters, _conn, false).Table;
            var payList = dt.ConvertTableToList<OfflinePayItemData>(m_offlinePayitemMapping);
            // Sorting before the split keeps each order's sub-list in RowNo order, because Where
            // preserves sequence.
            payList = payList.OrderBy(f => f.RowNo).ToList();
            if (_offlineOrderData != null)
            {
                _offlineOrderData.PayList = payList;
            }
            else
            {
                // Every order in the list gets a new list, and an order with no matching pay rows
                // ends up with an empty list rather than null.
                _orderList.ForEach(f => f.PayList = payList.Where(p => p.TenantId == f.TenantId && p.OrderNo == f.OrderNo).ToList());
            }

        }

        /// <summary>
        /// Fetches return rows whose SourceBillNo matches the order number or numbers, limited to
        /// saletype 1. The rows are read with the m_orderReturnInfo select and the
        /// m_order_returnmapping mapping.
        /// </summary>
        private void AttachReturnInfo(OfflineOrderQuery _saleOrderQuery, OfflineOrderData _offlineOrderData, List<OfflineOrderData> _orderList, DbConnection _conn)
        {
            if (_offlineOrderData == null && _orderList.Count == 0)
            {
                return;
            }
            string sqlAppend;
            if (_offlineOrderData != null)
            {
                // Quotes are doubled so the number can sit inside a SQL literal, and a null
                // OrderNo becomes an empty-string match.
                sqlAppend = string.Format(@"a.SourceBillNo='{0}'", (_offlineOrderData.OrderNo ?? string.Empty).Replace("'", "''"));
            }
            else
            {
                // The IN list is whatever GetIDS produces from the orders' OrderNo values.
                string ids = _orderList.GetIDS("OrderNo", true);
                sqlAppend = string.Format(@"a.SourceBillNo in ({0})", ids);
            }
            sqlAppend += string.Format(@" and a.saletype = {0}", 1);
            string sqlSelect = m_orderReturnInfo + @" where " + sqlAppend;

            DataTable returnInfoDt = ComEntityBase.Select(sqlSelect, _conn, false).Table;
            var chargeReturnInfos = returnInfoDt.ConvertTableToList<ReturnInfoData>(m_order_returnmapping);
            // In single mode the list is replaced outright, even with an empty result.
            if (_offlineOrderData != null)
            {
                _offlineOrderData.ReturnInfoList = chargeReturnInfos;
            }
            else if (chargeReturnInfos != null && chargeReturnInfos.Any())
            {
                _orderList.ForEach(f =>
                {
                    if (f.ReturnInfoList != null && f.ReturnInfoList.Any())
                    {
                        f.ReturnInfoList.AddRange(chargeReturnInfos.Where(p => p.TenantId == f.TenantId && p.SourceBillNo == f.OrderNo).ToList());
                    }
                    else
                    {
                        f.ReturnInfoList = chargeReturnInfos.Where(p => p.TenantId == f.TenantId && p.SourceBillNo == f.OrderNo).ToList();
                    }
                });
            }
        }

        /// <summary>
        /// List mode recurses once per order, so it issues one query per order instead of one batch
        /// query. The IN list holds the order's MemberId plus the MemberId of every pay item. For
        /// example, order member 7 with two pay items of member 7 gives "7,7,7", which IN treats
        /// the same as "7".
        /// </summary>
        private void AttachMember(OfflineOrderQuery _saleOrderQuery, OfflineOrderData _offlineOrderData, List<OfflineOrderData> _orderList, DbConnection _conn)
        {
            if (_offlineOrderData == null && _orderList.Count == 0)
            {
                return;
            }
            if (_offlineOrderData == null)
            {
                _orderList.ForEach(f => AttachMember(_saleOrderQuery, f, null, _conn));
                return;
            }
            var memberIdList = new List<string>();
            if (_offlineOrderData.MemberId > 0)
            {
                memberIdList.Add(_offlineOrderData.MemberId.ToString());
            }
            // PayList must already be set here, which is why pay items are attached before
            // members.
            var hasSaveS = _offlineOrderData.PayList.Any(s => s.MemberId > 0);
            if (hasSaveS)
            {
                memberIdList.AddRange(_offlineOrderData.PayList.FindAll(s => s.MemberId > 0).Select(s => s.MemberId.ToString()).ToList());
            }
            if (memberIdList.Count > 0)
            {
                string sqlAppend = string.Format(@"a.id in({0})", string.Join(",", memberIdList.ToArray()));
                DataTable memberDt = ComEntityBase.Select(m_orderMemberSQL + @" where " + sqlAppend + @" ", _conn, false).Table;
                var memberList = memberDt.ConvertTableToList<MemberData>(m_memberMapping);
                // MemberInfoList is replaced whenever any id was collected, even if no rows came
                // back.
                _offlineOrderData.MemberInfoList = memberList;
                // Name and code are copied only when the order's own member is among the returned
                // rows. Otherwise the existing values stay.
                if (_offlineOrderData.MemberId > 0 && memberList != null && memberList.Count > 0)
                {
                    var t = memberList.Find(f => f.MemberId == _offlineOrderData.MemberId);
                    if (t != null)
                    {
                        _offlineOrderData.MemberName = t.MemberName;
                        _offlineOrderData.MemberCode = t.MemberCode;
                    }
                }
                // Balances come from the first pay item with the same member id, because Find
                // stops at the first match. They overwrite whatever the member row held.
                if (hasSaveS)
                {
                    foreach (var item in _offlineOrderData.MemberInfoList)
                    {
                        var d = _offlineOrderData.PayList.Find(s => s.MemberId == item.MemberId);
                        if (d != null)
                        {
                            item.RemainAmount = d.MemberRemainAmount;
                            item.RemainScore = d.MemberRemainScore;
                            item.BookUpAmount = d.MemberBookUpAmount;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects the same member ids as AttachMember and filters on b.id, then picks type rows
        /// through the members' MemberTypeId values. It therefore depends on MemberInfoList already
        /// filled by AttachMember.
        /// </summary>
        private void AttachMemberType(OfflineOrderQuery _saleOrderQuery, OfflineOrderData _offlineOrderData, List<OfflineOrderData> _orderList, DbConnection _conn)
        {
            if (_offlineOrderData == null && _orderList.Count == 0)
            {
                return;
            }
            if (_offlineOrderData == null)
            {
                _orderList.ForEach(f => AttachMemberType(_saleOrderQuery, f, null, _conn));
                return;
            }
            var memberIdList = new List<string>();
            if (_offlineOrderData.MemberId > 0)
            {
                memberIdList.Add(_offlineOrderData.MemberId.ToString());
            }
            var hasSaveS = _offlineOrderData.PayList.Any(s => s.MemberId > 0);
            if (hasSaveS)
            {
                memberIdList.AddRange(_offlineOrderData.PayList.FindAll(s => s.MemberId > 0).Select(s => s.MemberId.ToString()).ToList());
            }
            if (memberIdList.Count > 0)
            {
                // The ids placed here are member ids, not type ids; the select in
                // m_orderMemberTypeSQL decides how b relates to them.
                string sqlAppend = string.Format(@"b.id in({0})", string.Join(",", memberIdList.ToArray()));
                DataTable memberTypeDt = ComEntityBase.Select(m_orderMemberTypeSQL + @" where " + sqlAppend + @" ", _conn, false).Table;
                var memberTypeList = memberTypeDt.ConvertTableToList<MemberTypeData>(m_memberTypeMapping);
                if (_offlineOrderData.MemberId > 0 && memberTypeList != null && memberTypeList.Count > 0)
                {
                    // The order's type fields come from the type row of the order's own member.
                    var m = _offlineOrderData.MemberInfoList?.FirstOrDefault(f => f.MemberId == _offlineOrderData.MemberId);
                    // If the order's member is absent from MemberInfoList, or its type is not
                    // among the rows, the order's type fields keep their previous values.
                    var mt = m == null ? null : memberTypeList.FirstOrDefault(s => s.MemberTypeId == m.MemberTypeId);
                    if (mt != null)
                    {
                        _offlineOrderData.MemberTypeId = mt.MemberTypeId;
                        _offlineOrderData.MemberTypeName = mt.MemberTypeName;
                        _offlineOrderData.IsSaving = mt.IsSaving;
                        _offlineOrderData.IsBookOpen = mt.IsBookOpen;
                    }
                }
                if (hasSaveS)
                {
                    foreach (var item in _offlineOrderData.MemberInfoList)
                    {
                        // A member whose type was not returned gets MemberTypeData set to null.
                        var d = memberTypeList.Find(s => s.MemberTypeId == item.MemberTypeId);
                        item.MemberTypeData = d;
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the operator's name by tenant and operator code for a single order. With only a
        /// list, nothing beyond the empty check happens.
        /// </summary>
        private void AttachOperator(OfflineOrderQuery _saleOrderQuery, OfflineOrderData _offlineOrderData, List<OfflineOrderData> _orderList, DbConnection _conn)
        {
            if (_offlineOrderData == null && _orderList.Count == 0)
            {
                return;
            }
            if (_offlineOrderData != null)
            {
                // TenantId is formatted as a bare number, while the code is quoted with its single
                // quotes doubled and null treated as empty.
                string sqlAppend = string.Format(@"a.tenantid={0} and a.code='{1}'", _offlineOrderData.TenantId, (_offlineOrderData.OperaterCode ?? string.Empty).Replace("'", "''"));
                DataTable operDt = ComEntityBase.Select(m_orderOperatorSQL + @" where " + sqlAppend + @" ", _conn, false).Table;
                var operList = operDt.ConvertTableToList<OperatorData>(m_operatorMapping);
                if (_offlineOrderData != null && operList != null && operList.Count > 0)
                {
                    // If several operators match, the first returned row's Name is used.
                    _offlineOrderData.OperaterName = operList.First().Name;
                }
            }

        }

        /// <summary>
        /// The base-info step creates the object, and the sale-item and pay-item steps fill that
        /// same instance, so this order of calls is required.
        /// </summary>
        private OfflineOrderData ConvertToOfflineOrder(SaleOrderData _saleOrderData)
        {
            var _offlineOrderData = ConvertToOfflineOrder_BaseInfo(_saleOrderData);
            ConvertToOfflineOrder_SaleItem(_saleOrderData, _offlineOrderData);
            ConvertToOfflineOrder_PayItem(_saleOrderData, _offlineOrderData);
            _offlineOrderData.SaleCardNoFlows = _saleOrderData.SaleCardNoFlows;
            return _offlineOrderData;
        }

        /// <summary>
        /// Chooses the desk and area to store. With several desks, the one whose IsMaster is "1"
        /// supplies area name, area id and desk id. If none is marked, both ids stay 0 and the
        /// order's own AreaName is kept. With exactly one desk, only its ids are used and the area
        /// name still comes from the order. For example, desks A (IsMaster "0") and B (IsMaster
        /// "1") give B's AreaName, AreaId and DeskId.
        /// </summary>
        private OfflineOrderData ConvertToOfflineOrder_BaseInfo(SaleOrderData _saleOrderData)
        {
            var _offlineOrderData = new OfflineOrderData();
            var _areaName = _saleOrderData.AreaName;
            long _deskId = 0, _areaId = 0;
            if (_saleOrderData.DeskList != null && _saleOrderData.DeskList.Count > 0)
            {
                if (_saleOrderData.DeskList.Count > 1)
                {
                    var firstDesk = _saleOrderData.DeskList.Find(d => d.IsMaster == "1");
                    if (firstDesk != null)
                    {
                        _areaName = firstDesk.AreaName;
                        _areaId = firstDesk.AreaId;
                        _deskId = firstDesk.DeskId;
                    }
                }
                else
                {
                    var firstDesk = _saleOrderData.DeskList[0];
                    if (firstDesk != null)
                    {
                        _areaId = firstDesk.AreaId;
                        _deskId = firstDesk.DeskId;
                    }
                }
            }
            //base info
            _offlineOrderData.TenantId = _saleOrderData.TenantId;
            _offlineOrderData.BranchId = _saleOrderData.BranchId;
            _offlineOrderData.BillDate = _saleOrderData.BillDate;
            _offlineOrderData.CardNo = _saleOrderData.CardNo;
            _offlineOrderData.TakeNo = _saleOrderData.TakeNo;
            _offlineOrderData.AreaName = _areaName;
            _offlineOrderData.AreaId = _areaId;
            _offlineOrderData.DeskId = _deskId;
            _offlineOrderData.ConsumerCount = _saleOrderData.ConsumerCount;
            _offlineOrderData.CreateTime = _saleOrderData.CreateTime;
            _offlineOrderData.DiscountType = _saleOrderData.DiscountType;
            _offlineOrderData.FromType = _saleOrderData.FromType;
            _offlineOrderData.IsPackage = _saleOrderData.IsPackage;
            _offlineOrderData.MemberId = _saleOrderData.MemberId;
            // The order's own MemberId wins unless it is 0, in which case MemberInfo supplies it.
            // Code and balances always come from MemberInfo when it is present.
            if (_saleOrderData.MemberInfo != null)
            {
                _offlineOrderData.MemberCode = _saleOrderData.MemberInfo.MemberCode;
                if (_offlineOrderData.MemberId == 0)
                {
                    _offlineOrderData.MemberId = _saleOrderData.MemberInfo.MemberId;
                }
                _offlineOrderData.RemainSavingAmount = _saleOrderData.MemberInfo.RemainAmount;
                _offlineOrderData.RemainScore = _saleOrderData.MemberInfo.RemainScore;
                _offlineOrderData.BookUpAmount = _saleOrderData.MemberInfo.BookUpAmount;
            }
            _offlineOrderData.Memo = _saleOrderData.Memo;
            // OperatorData is read without a null check, so it must be set on every order passed
            // in.
            _offlineOrderData.OperaterCode = _saleOrderData.OperatorData.UserCode;
            _offlineOrderData.ClientCode = _saleOrderData.OperatorData.ClientCode;
            _offlineOrderData.OrderNo = _saleOrderData.OrderNo;
            _offlineOrderData.BillType = _saleOrderData.BillType;
            _offlineOrderData.SaleAmount = _saleOrderData.SaleAmount;
            _offlineOrderData.SaleType = _saleOrderData.SaleType;
            _offlineOrderData.FlowNo = _saleOrderData.FlowNo;
            // The source bill number is stored under the name SourceOrderNo.
            _offlineOrderData.SourceOrderNo = _saleOrderData.SourceBillNo;
            _offlineOrderData.OrderDeliverType = _saleOrderData.OrderDeliverType;
            //revers info
            _offlineOrderData.Memberstatus = _saleOrderData.Memberstatus;
            //FoodPackageSxid 起始序号
            _offlineOrderData.sxid = _saleOrderData.sxid;
            // Each customer field becomes null when CustomerInfo is null.
            _offlineOrderData.CustomerName = _saleOrderData.CustomerInfo?.CustomerName;
            _offlineOrderData.Telephone = _saleOrderData.CustomerInfo?.Telephone;
            _offlineOrderData.ArriveAddress = _saleOrderData.CustomerInfo?.ArriveAddress;
            _offlineOrderData.ArriveNote = _saleOrderData.CustomerInfo?.ArriveNote;
            _offlineOrderData.MarketerId = _saleOrderData.MarketerId;
            _offlineOrderData.IsLowConsumer = _saleOrderData.IsLowConsumer;
            _offlineOrderData.PayOperId = _saleOrderData.PayOperId;
            _offlineOrderData.IsTemporary = _saleOrderData.IsTemporary;
            return _offlineOrderData;
        }
    }
}
