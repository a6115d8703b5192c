/*
 * Declares a PLU record whose fields are marshalled in declaration order as 4-byte integers,
 * nested device structs and fixed-length text arrays. A default instance has null arrays, so
 * Initialize has to run before the record is filled or marshalled.
 */
using System;
using System.Runtime.InteropServices;
using EVMETOR.Renbenor.Device.Balance;

namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// 灵曦优世C10HSHC11稳定协议PLU数据结构
    /// </summary>
    public struct ReceiptPlu
    {
        /// <summary>
        /// Structs default to sequential layout, so reordering, adding or removing fields changes
        /// the marshalled record.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 RecordNo;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 WeightFlag;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 UPriceOverride;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 UPrice;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 LabelFormat1;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 EANFlags;

        [MarshalAs(UnmanagedType.Struct)]
        public SM_EANData EAN_Data;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 MG;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 SBDate;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 UBDate;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 Cost;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 Tare;//皮百分数

        [MarshalAs(UnmanagedType.I4)]
        public Int32 QTY;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 CustomerDis;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 BCC;

        [MarshalAs(UnmanagedType.Struct)]
        public MutilBarcode MBarcode1;

        [MarshalAs(UnmanagedType.Struct)]
        public SMDiscount Discount;

        /// <summary>
        /// SizeConst fixes the marshalled lengths at 4, 15 and 30 elements, and Initialize creates
        /// the arrays at exactly these lengths.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public SM_ASCII_TXT[] Commodity;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public SM_ASCII_TXT[] Ingredient;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public SM_ASCII_TXT[] SPMessage;

        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialize()
        {
            // Initialize assigns fields of this struct instance, so calling it on a copy, such as
            // a value returned by a property, leaves the original untouched.
            EAN_Data = new SM_EANData();
            EAN_Data.Initializa();

            MBarcode1 = new MutilBarcode();
            MBarcode1.Initialize();

            // Discount is only default-constructed; unlike the other nested structs, it gets no
            // initialise call.
            Discount = new SMDiscount();

            // A new struct array holds default elements, so each one is created and initialised in
            // turn.
            Commodity = new SM_ASCII_TXT[4];
            for (int i = 0; i < Commodity.Length; i++)
            {
                Commodity[i] = new SM_ASCII_TXT();
                Commodity[i].Initialize();
            }

            Ingredient = new SM_ASCII_TXT[15];
            for (int i = 0; i < Ingredient.Length; i++)
            {
                Ingredient[i] = new SM_ASCII_TXT();
                Ingredient[i].Initialize();
            }

            SPMessage = new SM_ASCII_TXT[30];
            for (int i = 0; i < SPMessage.Length; i++)
            {
                SPMessage[i] = new SM_ASCII_TXT();
                SPMessage[i].Initialize();
            }
        }
    }
}
