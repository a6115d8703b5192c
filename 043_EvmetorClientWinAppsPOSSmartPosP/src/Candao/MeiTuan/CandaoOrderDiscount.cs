/*
 * Describes one discount applied to an order: its identifiers, two enum-typed category codes,
 * display text, the discount amount, how that amount is split among three subsidy fields, and the
 * products it covers. Everything is stored as given, and nothing checks that the subsidies add up
 * to price. disProducts starts null, so a discount without a product list must be handled before
 * iterating.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
  public class CandaoOrderDiscount
  {
    private string m_pid;
    private string m_code;
    /// <summary>
    /// Enum-typed fields hold the enum's 0 value until set.
    /// </summary>
    private TakeawayCandaoPreferentialType m_type;
    private TakeawayCandaoChildPreferentialType m_childType;
    private string m_thirdId;
    private string m_title;
    private string m_content;
    /// <summary>
    /// Float amount; the three subsidy fields are also float, so their sum may differ slightly from
    /// this value through rounding even when the source meant them to match.
    /// </summary>
    private float m_price;
    private float m_thirdSubsidy;
    private float m_agentSubsidy;
    private float m_merchantSubsidy;
    /// <summary>
    /// Kept as a plain string beside the enum-typed type and childType, and never converted to
    /// either.
    /// </summary>
    private string m_thirdPreferentialType;
    /// <summary>
    /// Null by default, unlike the order's own lists, so iterate only after a null check.
    /// </summary>
    private List<CandaoOrderDiscountProduct> m_disProducts;

    public CandaoOrderDiscount()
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

    public string code
    {
      get
      {
        return this.m_code;
      }
      set
      {
        this.m_code = value;
      }
    }

    public TakeawayCandaoPreferentialType type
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

    public TakeawayCandaoChildPreferentialType childType
    {
      get
      {
        return this.m_childType;
      }
      set
      {
        this.m_childType = value;
      }
    }

    public string thirdId
    {
      get
      {
        return this.m_thirdId;
      }
      set
      {
        this.m_thirdId = value;
      }
    }

    public string title
    {
      get
      {
        return this.m_title;
      }
      set
      {
        this.m_title = value;
      }
    }

    public string content
    {
      get
      {
        return this.m_content;
      }
      set
      {
        this.m_content = value;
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

    public float thirdSubsidy
    {
      get
      {
        return this.m_thirdSubsidy;
      }
      set
      {
        this.m_thirdSubsidy = value;
      }
    }

    public float agentSubsidy
    {
      get
      {
        return this.m_agentSubsidy;
      }
      set
      {
        this.m_agentSubsidy = value;
      }
    }

    public float merchantSubsidy
    {
      get
      {
        return this.m_merchantSubsidy;
      }
      set
      {
        this.m_merchantSubsidy = value;
      }
    }

    public string thirdPreferentialType
    {
      get
      {
        return this.m_thirdPreferentialType;
      }
      set
      {
        this.m_thirdPreferentialType = value;
      }
    }

    public List<CandaoOrderDiscountProduct> disProducts
    {
      get
      {
        return this.m_disProducts;
      }
      set
      {
        this.m_disProducts = value;
      }
    }
  }
}
