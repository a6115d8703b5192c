/*
 * Describes one ordered line item: identifiers, name, unit and total prices, quantity, packaging
 * box count and price, a tag, tax data and nested lists of skus, properties and combo parts.
 * String fields start as empty strings, so a fresh object gives "" rather than null, but the three
 * lists start null and need a null check. Prices and totals are stored side by side; nothing here
 * recomputes totalPrice from price and num.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;	using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
  public class CandaoOrderProduct
  {
    /// <summary>
    /// Empty-string defaults let comparisons and concatenation work on an unset product, but a
    /// setter can still assign null, so string.IsNullOrEmpty is the check that catches both cases.
    /// </summary>
    private string m_pid = "";
    private string m_subPid = "";
    private string m_upc = "";
    private bool m_isDiscount;
    private string m_name = "";
    private float m_price;
    /// <summary>
    /// Never checked against price times num (for example 12.5 × 2 = 25), so both values must be
    /// set explicitly and may disagree.
    /// </summary>
    private float m_totalPrice;
    /// <summary>
    /// The real-time pair is kept separately from price and totalPrice; neither pair is derived
    /// from the other.
    /// </summary>
    private float m_realTimePrice;
    private float m_realTimeTotalPrice;
    /// <summary>
    /// Float, so fractional quantities such as 0.5 are kept.
    /// </summary>
    private float m_num;
    /// <summary>
    /// Box count and box price are stored apart from the item price and are not added into
    /// totalPrice here.
    /// </summary>
    private float m_boxNum;
    private float m_boxPrice;
    /// <summary>
    /// An integer id with a separate name string; the id defaults to 0 when unset.
    /// </summary>
    private int m_productTagUid;
    private string m_productTagName = "";
    private string m_bagNo = "";
    /// <summary>
    /// The tax rate is text; parse it before computing any tax amount.
    /// </summary>
    private string m_taxRate = "";
    private string m_taxCategoryCode = "";
    /// <summary>
    /// A plain string rather than an enum, so unknown values pass through unchanged.
    /// </summary>
    private string m_type = "";
    private string m_extTag = "";
    /// <summary>
    /// Null by default, unlike the string fields above; propertys and combos behave the same way.
    /// </summary>
    private List<CandaoOrderProductSku> m_skus;
    private List<CandaoOrderProductProperty> m_propertys;
    /// <summary>
    /// Each combo entry carries its own sku and property lists, so option data can appear at two
    /// levels of the same product.
    /// </summary>
    private List<CandaoOrderProductCombo> m_combos;

    public CandaoOrderProduct()
    {
    }

    public string pid
    {
      get
      {
        return this.m_pid;
      }
      set
      {
        this.m_pid = value;
      }
    }

    public string subPid
    {
      get
      {
        return this.m_subPid;
      }
      set
      {
        this.m_subPid = value;
      }
    }

    public string upc
    {
      get
      {
        return this.m_upc;
      }
      set
      {
        this.m_upc = value;
      }
    }

    public bool isDiscount
    {
      get
      {
        return this.m_isDiscount;
      }
      set
      {
        this.m_isDiscount = value;
      }
    }

    public string name
    {
      get
      {
        return this.m_name;
      }
      set
      {
        this.m_name = value;
      }
    }

    public float price
    {
      get
      {
        return this.m_price;
      }
      set
      {
        this.m_price = value;
      }
    }

    public float totalPrice
    {
      get
      {
        return this.m_totalPrice;
      }
      set
      {
        this.m_totalPrice = value;
      }
    }

    public float realTimePrice
    {
      get
      {
        return this.m_realTimePrice;
      }
      set
      {
        this.m_realTimePrice = value;
      }
    }

    public float realTimeTotalPrice
    {
      get
      {
        return this.m_realTimeTotalPrice;
      }
      set
      {
        this.m_realTimeTotalPrice = value;
      }
    }

    public float num
    {
      get
      {
        return this.m_num;
      }
      set
      {
        this.m_num = value;
      }
    }

    public float boxNum
    {
      get
      {
        return this.m_boxNum;
      }
      set
      {
        this.m_boxNum = value;
      }
    }

    public float boxPrice
    {
      get
      {
        return this.m_boxPrice;
      }
      set
      {
        this.m_boxPrice = value;
      }
    }

    public int productTagUid
    {
      get
      {
        return this.m_productTagUid;
      }
      set
      {
        this.m_productTagUid = value;
      }
    }

    public string productTagName
    {
      get
      {
        return this.m_productTagName;
      }
      set
      {
        this.m_productTagName = value;
      }
    }

    public string bagNo
    {
      get
      {
        return this.m_bagNo;
      }
      set
      {
        this.m_bagNo = value;
      }
    }

    public string taxRate
    {
      get
      {
        return this.m_taxRate;
      }
      set
      {
        this.m_taxRate = value;
      }
    }

    public string taxCategoryCode
    {
      get
      {
        return this.m_taxCategoryCode;
      }
      set
      {
        this.m_taxCategoryCode = value;
      }
    }

    public string type
    {
      get
      {
        return this.m_type;
      }
      set
      {
        this.m_type = value;
      }
    }

    public string extTag
    {
      get
      {
        return this.m_extTag;
      }
      set
      {
        this.m_extTag = value;
      }
    }

    public List<CandaoOrderProductSku> skus
    {
      get
      {
        return this.m_skus;
      }
      set
      {
        this.m_skus = value;
      }
    }

    public List<CandaoOrderProductProperty> propertys
    {
      get
      {
        return this.m_propertys;
      }
      set
      {
        this.m_propertys = value;
      }
    }

    public List<CandaoOrderProductCombo> combos
    {
      get
      {
        return this.m_combos;
      }
      set
      {
        this.m_combos = value;
      }
    }
  }
}
