/*
 * Describes one sku choice for a product or combo part: title, sku id and sub-id, upc, price, name
 * and extTag. Every string starts null, unlike CandaoOrderProduct where strings start empty, so
 * null checks are needed here. The price is a float stored apart from the parent's price, and
 * nothing combines them.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
  public class CandaoOrderProductSku
  {
    private string m_title;
    private string m_skuId;
    private string m_subSkuId;
    private string m_upc;
    private float m_price;
    private string m_name;
    private string m_extTag;

    public CandaoOrderProductSku()
    {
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

    public string skuId
    {
      get
      {
        return this.m_skuId;
      }
      set
      {
        this.m_skuId = value;
      }
    }

    public string subSkuId
    {
      get
      {
        return this.m_subSkuId;
      }
      set
      {
        this.m_subSkuId = value;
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
  }
}
