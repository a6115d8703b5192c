/*
 * Describes one component of a combo product: identifiers, name, quantity, base price, an extra
 * addPrice, and its own sku and property lists. It mirrors the option lists of CandaoOrderProduct
 * one level down, so code that walks a product must visit both the product's and each combo's skus
 * and propertys. Both lists start null.
 */
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
  public class CandaoOrderProductCombo
  {
    private string m_pid;
    private string m_subPid;
    private string m_name;
    private float m_num;
    private float m_price;
    /// <summary>
    /// Stored separately from price; nothing here adds the two together.
    /// </summary>
    private float m_addPrice;
    private List<CandaoOrderProductSku> m_skus;
    private List<CandaoOrderProductProperty> m_propertys;

    public CandaoOrderProductCombo()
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

    public float addPrice
    {
      get
      {
        return this.m_addPrice;
      }
      set
      {
        this.m_addPrice = value;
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
  }
}
