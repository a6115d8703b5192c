/*
 * Describes one weight-based surcharge tier with a weight threshold, a step size and a markup
 * amount. The two numbers are floats while the amount is a string, so the amount needs parsing
 * before use. Nothing here rejects a zero or negative step.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;	using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
  public class CandaoDeliveryWeightMarkup
  {
    private float m_weight;
    private float m_step;
    private string m_markupAmount;

    public CandaoDeliveryWeightMarkup()
    {
    }

    public float weight
    {
      get
      {
        return this.m_weight;
      }
      set
      {
        this.m_weight = value;
      }
    }

    public float step
    {
      get
      {
        return this.m_step;
      }
      set
      {
        this.m_step = value;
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
