/*
 * Describes one chosen product property with a title, a property id and sub-id, a name and an
 * extTag, all plain strings that start null. Instances appear in both CandaoOrderProduct.propertys
 * and CandaoOrderProductCombo.propertys, so a change to this class affects both levels.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
  public class CandaoOrderProductProperty
  {
    private string m_title;
    private string m_propertyId;
    private string m_subPropertyId;
    private string m_name;
    private string m_extTag;

    public CandaoOrderProductProperty()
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

    public string propertyId
    {
      get
      {
        return this.m_propertyId;
      }
      set
      {
        this.m_propertyId = value;
      }
    }

    public string subPropertyId
    {
      get
      {
        return this.m_subPropertyId;
      }
      set
      {
        this.m_subPropertyId = value;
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
