/*
 * Collects base-data view models for a branch: payment modes, print-flag dish rows, customers,
 * providers, reasons, reservations with their table rows, reservation tables, departments,
 * weather, table areas, fixed positions, table types and ways, and ticket types. Nearly all are
 * plain property bags. The logic sits in read-only Text properties, which turn flag codes into
 * display labels by exact string comparison, and in RegexCheckRule, whose CheckRule turns a value
 * into text and sets IsValid from IgnoreEmptyInput or a regex match. ReservationModel carries its
 * ReservationDetailModel rows in a list.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    /// <summary>
    /// One payment mode: number, name and type, a decimal rate and maximum face value, and a set of
    /// string flags such as point, check, hang, member and income.
    /// </summary>
    [Serializable]
    public class PayModeModel
    {
        public virtual string Paymodeno { get; set; }
        public virtual string Paymode { get; set; }
        public virtual string Type { get; set; }
        public virtual decimal Rate { get; set; }
        public virtual string Shortcut { get; set; }
        public virtual decimal Maxface { get; set; }
        public virtual string Pointflag { get; set; }
        public virtual string bCheck { get; set; }
        public virtual string Ticketno { get; set; }
        public virtual string Validflag { get; set; }
        public virtual string Hang { get; set; }
        public virtual string Member { get; set; }
        public virtual string Bus { get; set; }
        public virtual string Incomeflag { get; set; }
        public virtual string Ctrl { get; set; }
        public virtual string Free { get; set; }
        public virtual string Receivedflag { get; set; }
        public virtual string EVMETOR_wx_sub_openid { get; set; }
        public virtual string HangJTNo { get; set; }
        public virtual string CommissionFlag { get; set; }
        public virtual string ActingCollectFlag { get; set; }
        public virtual string IsSystem { get; set; }
    }
    /// <summary>
    /// A dish row with branch, dish and sub numbers, names, spec, unit, spell code, series and type
    /// names, and a print flag.
    /// </summary>
    [Serializable]
    public class PrintOrderDishModel
    {

        public virtual string BranchNo { get; set; }
        public virtual string DishNo { get; set; }
        public virtual string dishSpec { get; set; }
        public virtual string PrintFlag { get; set; }
        public virtual string DishName { get; set; }
        public virtual string Spec { get; set; }
        public virtual string UnitName { get; set; }
        public virtual string Spell { get; set; }
        public virtual string SeriesName { get; set; }
        public virtual string TypeName { get; set; }
        public virtual string SubNo { get; set; }
        /// <summary>
        /// Turns PrintFlag into a label: exactly "1" gives 否 (no), and anything else, including
        /// null, empty or "0", gives 是 (yes). The IsNullOrEmpty test runs first, so a null flag
        /// never reaches Equals, which would throw on a null reference.
        /// </summary>
        public virtual string PrintFlagText
        {
            get
            {
                if (!string.IsNullOrEmpty(PrintFlag) && PrintFlag.Equals("1"))
                {
                    return "否";
                }
                else
                {
                    return "是";
                }
            }
        }

    }
    /// <summary>
    /// ComNo is a decimal, while the other customer fields are strings.
    /// </summary>
    [Serializable]
    public class ProceedCustModel
    {
        public virtual decimal ComNo { get; set; }
        public virtual string CustNo { get; set; }
        public virtual string CustName { get; set; }
        public virtual string Tel { get; set; }
        public virtual string Address { get; set; }
        public virtual string Memo { get; set; }
    }
    [Serializable]
    public class ProviderModel
    {
        public virtual string Providerno { get; set; }
        public virtual string Shortname { get; set; }
        public virtual string Providername { get; set; }
        public virtual string Typeno { get; set; }
        public virtual string Linkman { get; set; }
        public virtual string Linktel { get; set; }
        public virtual string Fax { get; set; }
        public virtual string Address { get; set; }
        public virtual string Postcode { get; set; }
        public virtual string Bank { get; set; }
        public virtual string Account { get; set; }
        public virtual string Attribute { get; set; }
        public virtual string Grade { get; set; }
        public virtual DateTime? Date { get; set; }
        public virtual string Memo { get; set; }
        public virtual string Memo1 { get; set; }

    }
    /// <summary>
    /// Type holds a ReasonType value alongside the reason's long FlowID and name.
    /// </summary>
    [Serializable]
    public class ReasonModel
    {
        public virtual long FlowID { get; set; }
        public virtual string ReasonName { get; set; }
        public virtual ReasonType Type { get; set; }
    }
    /// <summary>
    /// One reservation: booker, phone, business type, time, state, number fields, operator and
    /// operation time, subscription amount, openid, marker, waiter, address, sex and branch, plus
    /// its detail rows.
    /// </summary>
    [Serializable]
    public class ReservationModel
    {
        public virtual int ID { get; set; }
        public virtual string BookingPerson { get; set; }
        public virtual string AppointmentPhone { get; set; }
        public virtual string Bustype { get; set; }
        public virtual DateTime Time { get; set; }
        public virtual string State { get; set; }
        public virtual string Reservationnum { get; set; }
        public virtual DateTime Opertime { get; set; }
        public virtual int Limit { get; set; }
        public virtual int Warn { get; set; }
        public virtual string Remark { get; set; }
        public virtual string Operid { get; set; }
        public virtual decimal subscription { get; set; }
        public virtual string wx_openid { get; set; }
        public virtual string MarkerID { get; set; }
        public virtual string WaiterID { get; set; }
        public virtual string Address { get; set; }
        /// <summary>
        /// The detail list is the only non-virtual property in this class and has no initializer,
        /// so it stays null until it is assigned.
        /// </summary>
        public List<ReservationDetailModel> _ReservationDetailModelList { get; set; }
        public virtual string Sex { get; set; }
        public virtual string BranchNo { get; set; }
    }
    /// <summary>
    /// One table within a reservation. CancelTime is a non-nullable DateTime, so a row whose cancel
    /// time was never set holds DateTime.MinValue.
    /// </summary>
    [Serializable]
    public class ReservationDetailModel
    {
        public virtual int ID { get; set; }
        public virtual int ReservationID { get; set; }
        public virtual string TableNo { get; set; }
        public virtual string State { get; set; }
        public virtual DateTime CancelTime { get; set; }
        public virtual string CancelOperid { get; set; }
        public virtual string Billno { get; set; }
    }
    /// <summary>
    /// Extends DiningTableModel with a reservation state, a reservation date and a Selected flag.
    /// </summary>
    [Serializable]
    public class ReservationTableModel : DiningTableModel
    {
        public virtual string ReservationState { get; set; }
        public virtual DateTime ReservationDate { get; set; }
        public virtual Boolean Selected { get; set; }
    }
    public class Rule
    {
        public Rule()
        {
        }
    }
    /// <summary>
    /// Validates one value against a regular expression and stores the outcome in IsValid.
    /// FixedCodeNumberFormat and ScopedCodeNumberFormat are built with string.Format, and each
    /// result is itself a format string with escaped braces. For example,
    /// string.Format(FixedCodeNumberFormat, 6) gives ^[a-zA-Z0-9]{6}$ and
    /// string.Format(ScopedCodeNumberFormat, 2, 10) gives ^[a-zA-Z0-9]{2,10}$. The "0" and "1"
    /// arguments of ScopedCodeNumberFormat are never placed, because its template holds only
    /// escaped braces. NumberFormat also matches the empty string, and PhoneNumFormat accepts
    /// either an optional 3-4 digit prefix with a dash followed by 7-8 digits, or 11 digits
    /// starting with 1.
    /// </summary>
    [Serializable]
    public class RegexCheckRule : EVMETOR.Food.Branch.Core.BusinessRules.BaseRule
    {
        public string Pattern { get; private set; }

        /// <summary>
        /// Defaults to false, so an empty or null value goes through the regex unless this flag is
        /// set.
        /// </summary>
        public bool IgnoreEmptyInput { get; set; }

        public override void CheckRule(object value)
        {
            // Null becomes an empty string and any other value becomes its ToString text, so the
            // number 0 is checked as "0".
            var input = value == null ? string.Empty : value.ToString();

            // Matching is skipped only for empty input with IgnoreEmptyInput set, so null with the
            // flag on gives IsValid true. With the flag off, "" is matched: NumberFormat would
            // pass it and MobilePhoneFormat would fail it. The match branch calls _regex.IsMatch,
            // so _regex must hold a Regex by then.
            if (string.IsNullOrEmpty(input) && IgnoreEmptyInput)
            {
                this.IsValid = true;
            }
            else
                this.IsValid = _regex.IsMatch(input);
        }

        /// <summary>
        /// 正则对象
        /// </summary>
        private System.Text.RegularExpressions.Regex _regex = null;

        /// <summary>
        /// 电子邮箱表达式
        /// </summary>
        public readonly static string EmailPattern = "^(\\w-*\\.*)+@(\\w-?)+(\\.\\w{2,})+$";
        /// <summary>
        /// 固定长度编码(只能是数字和大小字母)
        /// </summary>
        public readonly static string FixedCodeNumberFormat = string.Format("^[a-zA-Z0-9]{0}{1}{2}$", "{{{", "0", "}}}");
        /// <summary>
        /// 固定跨度编码(只能是数字和大小字母)
        /// </summary>
        public readonly static string ScopedCodeNumberFormat = string.Format("^[a-zA-Z0-9]{{{{{{0}},{{1}}}}}}$", "0", "1");

        /// <summary>
        /// 手机号码
        /// </summary>
        public readonly static string MobilePhoneFormat = "^(1[3456789]\\d{9})$";
        /// <summary>
        /// 座机号码
        /// </summary>
        public readonly static string PhoneNumFormat = @"(^(\d{3,4}-)?\d{7,8})$|^(1[0-9]{10})$";
        /// <summary>
        /// 数字
        /// </summary>
        public readonly static string NumberFormat = "^\\d*$";
        /// <summary>
        /// 空白或大写字母
        /// </summary>
        public readonly static string EmptyOrCapitalLettersFormat = "^$|^[A-Z]+$";
        /// <summary>
        /// 正浮点数
        /// </summary>
        public readonly static string PositiveFloatFormat = @"^(?:[1-9]\d*\.\d*|0\.\d*[1-9]\d*|0?\.0+|0)$";
        /// <summary>
        /// 身份证号
        /// </summary>
        public readonly static string CardIdFormat = @"^(\d{6})(\d{4})(\d{2})(\d{2})(\d{3})([0-9]|X)$";
        /// <summary>
        /// 非负整数
        /// </summary>
        public readonly static string NonnegativeInt = @"^(?:[1-9]\d*|0)$";
        /// <summary>
        /// 密码
        /// </summary>
        public readonly static string PasswordFormat = @"^[a-zA-Z0-9]{1,8}$";
    }
    [Serializable]
    public class SysDeptModel
    {
        public virtual string Deptno { get; set; }
        public virtual string Deptname { get; set; }
    }
    [Serializable]
    public class SysWeatherModel
    {
        public virtual string Weatherno { get; set; }
        public virtual string Weathername { get; set; }
    }
    /// <summary>
    /// Adds an area number, an area name and a non-virtual Selected flag to BaseViewModel.
    /// </summary>
    [Serializable]
    public class TableAreaModel : BaseViewModel
    {
        ///<summary>
        /// Areano
        ///</summary>
        public virtual string Areano { get; set; }
        /// <summary>
        /// Areaname
        /// </summary>
        public virtual string Areaname { get; set; }

        public bool Selected { get; set; }
    }
    /// <summary>
    /// Pairs a device id with a fixed-position type and its content.
    /// </summary>
    [Serializable]
    public class TableFixedPositionModel
    {
        //编号
        public string DeviceId { get; set; }
        //编号类型
        public string FixedPositionType { get; set; }
        //编号内容
        public string Content { get; set; }
    }
    public class TableFixedPositionDataSource
    {
        public string No { get; set; }
        public string Name { get; set; }
        public Boolean Selected { get; set; }
    }
    /// <summary>
    /// A table type with its service fee settings: scope, method, a nullable rate and cap, and a
    /// discount flag. The three Text properties turn those codes into labels.
    /// </summary>
    [Serializable]
    public class TableTypeModel : BaseViewModel
    {
        /// <summary>
        /// Typeno
        /// </summary>
        public virtual string Typeno { get; set; }
        /// <summary>
        /// Typename
        /// </summary>
        public virtual string Typename { get; set; }
        /// <summary>
        /// Picname
        /// </summary>
        public virtual string Picname { get; set; }
        ///<summary>
        /// BranchNo
        ///</summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 收取范围
        /// </summary>
        public virtual string ServiceMode { get; set; }
        //收取方式
        public virtual string ServiceFlag { get; set; }
        //收取比例
        public virtual decimal? Rate { get; set; }
        //最大服务费
        public virtual decimal? MaxService { get; set; }
        //ServiceDiscountflag
        public virtual string ServiceDiscountflag { get; set; }

        public Boolean Selected { get; set; }

        /// <summary>
        /// 收取范围
        /// </summary>
        public string ServiceModeText
        {
            get
            {
                // Only "4" has a label, the dish consumption service fee rate. Every other value,
                // null included, shows 未知 (unknown).
                if (ServiceMode == "4")
                {
                    return "菜品消费服务费率";
                }
                else
                {
                    return "未知";
                }
            }
        }
        /// <summary>
        /// 收取方式
        /// </summary>
        public string ServiceFlagText
        {
            get
            {
                // The match is exact and case-sensitive: "Y" gives the after-discount label, and
                // "y", "N", null or anything else gives the before-discount one.
                if (ServiceFlag == "Y")
                {
                    return "折后服务费";
                }
                else
                {
                    return "折前服务费";
                }
            }
        }
        /// <summary>
        /// 是促销商品是否参与折扣
        /// </summary>
        public string ServiceDiscountflagText
        {
            get
            {
                // The same rule applies here: only "Y" gives 是 (yes), and anything else gives 否
                // (no).
                if (ServiceDiscountflag == "Y")
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }

    }
    [Serializable]
    public class TableWayModel
    {
        public virtual string WayNo { get; set; }
        public virtual string WayName { get; set; }
    }
    /// <summary>
    /// Faceamt is a decimal face amount, while the other ticket type fields are strings.
    /// </summary>
    [Serializable]
    public class TicketTypeModel
    {
        public virtual string TicketNo { get; set; }
        public virtual string TicketName { get; set; }
        public virtual decimal Faceamt { get; set; }
        public virtual string Type { get; set; }
        public virtual string ControlFlag { get; set; }
    }
}
