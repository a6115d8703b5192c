/*
 * Holds sale-session values in static fields behind public get/set properties, so every caller in
 * the process reads and writes one shared copy. The values cover branch, store and POS
 * identifiers, the cashier number, the current t_sys_operator and t_rm_saleman records, a
 * shift-control flag, a shift number and date, and four start/end DateTime pairs suffixed M, A, N
 * and R. No setter validates, converts or locks, and nothing ties one field to another, so callers
 * must set them in whatever order their own logic needs.
 */
namespace EVMETOR.Renbenor.Common.Global
{
    using System;
    using EVMETOR.Renbenor.Model;
    using EVMETOR.Renbenor.Model.Pos;

    public static class GSale
    {
        /// <summary>
        /// Starts at 1 rather than 0. It changes only through the FlowNo setter, which stores
        /// whatever it is given with no increment and no range check.
        /// </summary>
        private static int _flowNo = 1;
        /// <summary>
        /// Stays false until a caller assigns IsMailMsg.
        /// </summary>
        private static bool _isMailMsg = false;
        /// <summary>
        /// The string fields start as null, not empty. Code that concatenates or compares them must
        /// allow for null until some setter has run.
        /// </summary>
        private static string _branchNo;
        private static string _branchName;
        private static string _storeNo;
        private static string _storeName;
        private static string _posId;
        private static string _cashierNo;
        /// <summary>
        /// Null until assigned. This class never builds or looks up the record; it only keeps what
        /// a caller hands to the setter.
        /// </summary>
        private static t_sys_operator _operator;
        private static t_rm_saleman _saleMan;
        /// <summary>
        /// Defaults to false. Nothing in this class reads it, so the shift fields stay settable
        /// whether it is on or off.
        /// </summary>
        private static bool _isShiftCtrl;
        /// <summary>
        /// Unlike the other strings, the shift number starts as an empty string, so it is null only
        /// if a caller assigns null.
        /// </summary>
        private static string _shiftNumber = "";
        /// <summary>
        /// Each shift time field holds DateTime.MinValue until assigned. The class does not check
        /// that a start precedes its end or that the four pairs do not overlap.
        /// </summary>
        private static DateTime _shiftStartTimeM;
        private static DateTime _shiftEndTimeM;
        private static DateTime _shiftStartTimeA;
        private static DateTime _shiftEndTimeA;
        private static DateTime _shiftStartTimeN;
        private static DateTime _shiftEndTimeN;
        private static DateTime _shiftStartTimeR;
        private static DateTime _shiftEndTimeR;
        /// <summary>
        /// Kept as a string, not a DateTime, so its format is whatever the caller of the setter
        /// supplies.
        /// </summary>
        private static string _shiftDate;

        /// <summary>
        /// A caller that advances the counter does so as a separate get and set. The property
        /// itself never changes the value.
        /// </summary>
        public static int FlowNo
        {
            get
            {
                return _flowNo;
            }
            set
            {
                _flowNo = value;
            }
        }

        public static string BranchNo
        {
            get
            {
                return _branchNo;
            }
            set
            {
                _branchNo = value;
            }
        }

        public static string BranchName
        {
            get
            {
                return _branchName;
            }
            set
            {
                _branchName = value;
            }
        }

        public static string StoreNo
        {
            get
            {
                return _storeNo;
            }
            set
            {
                _storeNo = value;
            }
        }

        public static string StoreName
        {
            get
            {
                return _storeName;
            }
            set
            {
                _storeName = value;
            }
        }

        public static string PosId
        {
            get
            {
                return _posId;
            }
            set
            {
                _posId = value;
            }
        }

        public static bool IsMailMsg
        {
            get
            {
                return _isMailMsg;
            }
            set
            {
                _isMailMsg = value;
            }
        }

        public static string CashierNo
        {
            get
            {
                return _cashierNo;
            }
            set
            {
                _cashierNo = value;
            }
        }

        public static t_sys_operator Operator
        {
            get
            {
                return _operator;
            }
            set
            {
                _operator = value;
            }
        }

        public static t_rm_saleman SaleMan
        {
            get
            {
                return _saleMan;
            }
            set
            {
                _saleMan = value;
            }
        }

        public static bool IsShiftCtrl
        {
            get
            {
                return _isShiftCtrl;
            }
            set
            {
                _isShiftCtrl = value;
            }
        }

        public static string ShiftNumber
        {
            get
            {
                return _shiftNumber;
            }
            set
            {
                _shiftNumber = value;
            }
        }

        /// <summary>
        /// ShiftStartTimeM through ShiftEndTimeR are eight independent properties. Setting one
        /// start time leaves its matching end time unchanged.
        /// </summary>
        public static DateTime ShiftStartTimeM
        {
            get
            {
                return _shiftStartTimeM;
            }
            set
            {
                _shiftStartTimeM = value;
            }
        }

        public static DateTime ShiftEndTimeM
        {
            get
            {
                return _shiftEndTimeM;
            }
            set
            {
                _shiftEndTimeM = value;
            }
        }

        public static DateTime ShiftStartTimeA
        {
            get
            {
                return _shiftStartTimeA;
            }
            set
            {
                _shiftStartTimeA = value;
            }
        }

        public static DateTime ShiftEndTimeA
        {
            get
            {
                return _shiftEndTimeA;
            }
            set
            {
                _shiftEndTimeA = value;
            }
        }

        public static DateTime ShiftStartTimeN
        {
            get
            {
                return _shiftStartTimeN;
            }
            set
            {
                _shiftStartTimeN = value;
            }
        }

        public static DateTime ShiftEndTimeN
        {
            get
            {
                return _shiftEndTimeN;
            }
            set
            {
                _shiftEndTimeN = value;
            }
        }

        public static DateTime ShiftStartTimeR
        {
            get
            {
                return _shiftStartTimeR;
            }
            set
            {
                _shiftStartTimeR = value;
            }
        }

        public static DateTime ShiftEndTimeR
        {
            get
            {
                return _shiftEndTimeR;
            }
            set
            {
                _shiftEndTimeR = value;
            }
        }

        public static string ShiftDate
        {
            get
            {
                return _shiftDate;
            }
            set
            {
                _shiftDate = value;
            }
        }
    }
}
