/*
 * Holds process-wide POS session state as static properties: branch and store identity, terminal
 * id, cashier, the current operator and salesperson, shift settings and an alert dictionary. Each
 * property is a plain get/set over a private static field with no checks or locking, so every
 * caller in the process shares one copy and the last write wins. Other classes read these values
 * directly; for example, the cancellation receipt in PayOperForAllCanBll copies BranchNo, StoreNo,
 * CashierNo and SaleMan into its header. Values must be assigned before they are read, since only
 * a few fields have initial values.
 */
using System;
using System.Collections.Generic;
using EVMETOR.FOOD.Base;

namespace EVMETOR.FOOD.Client.Pos
{
    public static class GSale
    {
        /// <summary>
        /// Starts at 1. The cancel receipt takes its flow number from GFunc.GetFlowNo(), not from
        /// this property.
        /// </summary>
        private static int _flowNo = 1;
        public static int FlowNo
        {
            get { return GSale._flowNo; }
            set { GSale._flowNo = value; }
        }

        /// <summary>
        /// Reference-type members without an initializer here start as null, and DateTime members
        /// start as DateTime.MinValue, until something assigns them.
        /// </summary>
        private static string _branchNo;
        public static string BranchNo
        {
            get { return GSale._branchNo; }
            set { GSale._branchNo = value; }
        }

        private static string _branchName;
        public static string BranchName
        {
            get { return GSale._branchName; }
            set { GSale._branchName = value; }
        }

        private static string _storeNo;
        public static string StoreNo
        {
            get { return GSale._storeNo; }
            set { GSale._storeNo = value; }
        }

        private static string _storeName;
        public static string StoreName
        {
            get { return GSale._storeName; }
            set { GSale._storeName = value; }
        }

        private static string _posId;
        public static string PosId
        {
            get { return GSale._posId; }
            set { GSale._posId = value; }
        }

        private static bool _isMailMsg = false;
        public static bool IsMailMsg
        {
            get { return GSale._isMailMsg; }
            set { GSale._isMailMsg = value; }
        }

        private static string _cashierNo;
        public static string CashierNo
        {
            get { return GSale._cashierNo; }
            set { GSale._cashierNo = value; }
        }

        /// <summary>
        /// PayOperForAllCanBll.AllCan() calls Clone() on this value, so it must be non-null before
        /// a whole-bill cancel starts.
        /// </summary>
        private static t_sys_operator _operator;
        public static t_sys_operator Operator
        {
            get { return GSale._operator; }
            set { GSale._operator = value; }
        }

        /// <summary>
        /// The cancel receipt reads sale_id and sale_name from this object, so it must be set
        /// before printing.
        /// </summary>
        private static t_rm_saleman _saleMan;
        public static t_rm_saleman SaleMan
        {
            get { return GSale._saleMan; }
            set { GSale._saleMan = value; }
        }

        private static bool _isShiftCtrl;
        public static bool IsShiftCtrl
        {
            get { return GSale._isShiftCtrl; }
            set { GSale._isShiftCtrl = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null, unlike the other string members.
        /// </summary>
        private static string _shiftNumber = "";
        public static string ShiftNumber
        {
            get { return GSale._shiftNumber; }
            set { GSale._shiftNumber = value; }
        }

        /// <summary>
        /// Four start/end pairs follow, suffixed M, A, N and R. Each pair is independent, and
        /// nothing here checks that a start time comes before its end time.
        /// </summary>
        private static DateTime _shiftStartTimeM;
        public static DateTime ShiftStartTimeM
        {
            get { return GSale._shiftStartTimeM; }
            set { GSale._shiftStartTimeM = value; }
        }

        private static DateTime _shiftEndTimeM;
        public static DateTime ShiftEndTimeM
        {
            get { return GSale._shiftEndTimeM; }
            set { GSale._shiftEndTimeM = value; }
        }

        private static DateTime _shiftStartTimeA;
        public static DateTime ShiftStartTimeA
        {
            get { return GSale._shiftStartTimeA; }
            set { GSale._shiftStartTimeA = value; }
        }

        private static DateTime _shiftEndTimeA;
        public static DateTime ShiftEndTimeA
        {
            get { return GSale._shiftEndTimeA; }
            set { GSale._shiftEndTimeA = value; }
        }

        private static DateTime _shiftStartTimeN;
        public static DateTime ShiftStartTimeN
        {
            get { return GSale._shiftStartTimeN; }
            set { GSale._shiftStartTimeN = value; }
        }

        private static DateTime _shiftEndTimeN;
        public static DateTime ShiftEndTimeN
        {
            get { return GSale._shiftEndTimeN; }
            set { GSale._shiftEndTimeN = value; }
        }

        private static DateTime _shiftStartTimeR;
        public static DateTime ShiftStartTimeR
        {
            get { return GSale._shiftStartTimeR; }
            set { GSale._shiftStartTimeR = value; }
        }

        private static DateTime _shiftEndTimeR;
        public static DateTime ShiftEndTimeR
        {
            get { return GSale._shiftEndTimeR; }
            set { GSale._shiftEndTimeR = value; }
        }

        private static string _shiftDate;
        public static string ShiftDate
        {
            get { return GSale._shiftDate; }
            set { GSale._shiftDate = value; }
        }

        /// <summary>
        /// The setter replaces the whole dictionary. Code that kept a reference to the old instance
        /// goes on seeing the old contents.
        /// </summary>
        private static Dictionary<string, int> _alertMsgDic = new Dictionary<string, int>();
        public static Dictionary<string, int> AlertMsgDic
        {
            get { return GSale._alertMsgDic; }
            set { GSale._alertMsgDic = value; }
        }
    }
}
