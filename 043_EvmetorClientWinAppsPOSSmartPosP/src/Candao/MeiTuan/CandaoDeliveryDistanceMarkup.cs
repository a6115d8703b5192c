/*
 * Pairs a numeric distance threshold with a markup amount kept as text. The amount must be parsed
 * before any arithmetic, while distance can be compared directly as a float.
 */
using Newtonsoft.Json;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
  public class CandaoDeliveryDistanceMarkup
  {
    private float m_distance;
    private string m_markupAmount;

    public CandaoDeliveryDistanceMarkup()
    {
    }

    public float distance
    {
      get
      {
        return this.m_distance;
      }
      set
      {
        this.m_distance = value;
      }
    }

    public string markupAmount
    {
      get
      {
        return this.m_markupAmount;
      }
      set
      {
        this.m_markupAmount = value;
      }
    }
  }
}
