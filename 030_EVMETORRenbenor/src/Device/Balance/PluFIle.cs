using System;
using System.Runtime.InteropServices;

namespace EVMETOR.Renbenor.Device.Balance
{
  /// <summary>
  /// The ItemCode length of 10 must match SizeConst. Initializa allocates it at exactly that size.
  /// </summary>
  public struct SM_EANData
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
    public Byte[] ItemCode;

    [MarshalAs(UnmanagedType.I4)]
    public int BarCodeType;

    [MarshalAs(UnmanagedType.I4)]
    public int BarRightData;

    public void Initializa()
    {
      this.ItemCode = new byte[10];
    }
  }

  /// <summary>
  /// One text line of 100 bytes. Initialize must run before marshaling, or TxtValue stays null.
  /// </summary>
  public struct SM_ASCII_TXT
  {
    [MarshalAs(UnmanagedType.I4)]
    public int TwsFontSize;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
    public Byte[] TxtValue;

    public void Initialize()
    {
      this.TxtValue = new byte[100];
    }
  }

  /// <summary>
  /// MutilBarData is fixed at 49 bytes, and Initialize allocates exactly that.
  /// </summary>
  public struct MutilBarcode
  {
    [MarshalAs(UnmanagedType.I4)]
    public int MutilBarFunc;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 49)]
    public Byte[] MutilBarData;

    [MarshalAs(UnmanagedType.I4)]
    public int MutilBarType;

    public void Initialize()
    {
      this.MutilBarData = new Byte[49];
    }
  }

  /// <summary>
  /// Layout of the label PLU record sent by SendLabelPLU. Commodity, Ingredient and SPMessage are
  /// inline arrays of 4, 15 and 30 text records.
  /// </summary>
  public struct PluFIle
  {
    [MarshalAs(UnmanagedType.I4)]
    public int PLUNo;              /* PLU 码*/

    [MarshalAs(UnmanagedType.I4)]
    public int WeightUnit;          /* 重量单位,必须为 G,kg 或 lb 之一 */

    [MarshalAs(UnmanagedType.I4)]
    public int UPriceOverride;      /* 可以改价呢 */

    [MarshalAs(UnmanagedType.I4)]
    public int UPrice;              /* 单价 */

    [MarshalAs(UnmanagedType.I4)]
    public int LabelFormat1;        /* 标签格式 1 */

    [MarshalAs(UnmanagedType.I4)]
    public int LabelFormat2;        /*          2 */

    [MarshalAs(UnmanagedType.I4)]
    public int BarFormat;            /* 条码格式 */

    [MarshalAs(UnmanagedType.I4)]
    public int EANFlags;            /* EAN 码数据状态 */

    [MarshalAs(UnmanagedType.Struct)]
    public SM_EANData EAN_Data;    /* EAN 码 */

    [MarshalAs(UnmanagedType.I4)]
    public int MG;                  /* 物料组 */

    [MarshalAs(UnmanagedType.I4)]
    public int SBDate;              /* 保质期 */

    [MarshalAs(UnmanagedType.I4)]
    public int UBDate;              /* 使用期 */

    [MarshalAs(UnmanagedType.I4)]
    public int Cost;                /* 成本 */

    [MarshalAs(UnmanagedType.I4)]
    public int Tare;                /* 预包皮 */

    [MarshalAs(UnmanagedType.I4)]
    public int QTY;                /* 量 */

    [MarshalAs(UnmanagedType.I4)]
    public int TaxNo;              /* 税文件号 */

    [MarshalAs(UnmanagedType.I4)]
    public int Traceability;        /* 产地号 */

    [MarshalAs(UnmanagedType.I4)]
    public int TraceabilityL;      /* 产地文本语言 */

    [MarshalAs(UnmanagedType.Struct)]
    // MG-K1 doesn't have this item
    public MutilBarcode MBarcode1;        /* 多重条码1 */

    [MarshalAs(UnmanagedType.Struct)]
    public SMDiscount Discount;  /* 这里是不是也要包含DEPT文件格式呢ip */

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    public SM_ASCII_TXT[] Commodity;  /* 品名  */

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
    public SM_ASCII_TXT[] Ingredient; /* 成分  */

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
    public SM_ASCII_TXT[] SPMessage; /* 特高要求   */

    /// <summary>
    /// Must be called on every new record before sending. A default struct has null arrays, which
    /// the ByValArray marshaling cannot pack.
    /// </summary>
    public void Initialize()
    {
      this.EAN_Data = new SM_EANData();
      this.EAN_Data.Initializa();

      this.MBarcode1 = new MutilBarcode();
      this.MBarcode1.Initialize();

      // SMDiscount gets no Initialize call here, so it goes out with its default contents.
      this.Discount = new SMDiscount();

      // The array lengths must equal the SizeConst values above (4, 15, 30), and each element
      // needs its own Initialize call because struct elements start with null byte arrays.
      this.Commodity = new SM_ASCII_TXT[4];
      for (int i1 = 0; i1 < this.Commodity.Length; i1++)
      {
        this.Commodity[i1] = new SM_ASCII_TXT();
        this.Commodity[i1].Initialize();
      }

      this.Ingredient = new SM_ASCII_TXT[15];
      for (int i1 = 0; i1 < this.Ingredient.Length; i1++)
      {
        this.Ingredient[i1] = new SM_ASCII_TXT();
        this.Ingredient[i1].Initialize();
      }

      this.SPMessage = new SM_ASCII_TXT[30];
      for (int i1 = 0; i1 < this.SPMessage.Length; i1++)
      {
        this.SPMessage[i1] = new SM_ASCII_TXT();
        this.SPMessage[i1].Initialize();
      }
    }
  }
}
