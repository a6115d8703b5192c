/*
 * Describes one delivery area: its id, name, shape data, fees, the time windows it applies in and
 * its markup rules. Scalar members default to 0 or false, while the name and every list start null
 * until assigned, so readers must null-check coordinate, deliveryTimes and rangeMarkupRules. The
 * object only stores values; nothing here computes a fee or tests a point against the area.
 */
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
  public class CandaoDeliveryRange
  {
    private int m_rangeId;
    /// <summary>
    /// Elements are typed as object, so whatever shape the source supplies (numbers, nested arrays)
    /// is kept as is and must be cast or inspected by the consumer.
    /// </summary>
    private List<object> m_coordinate;
    private string m_rangeName;
    private int m_rangeType;
    /// <summary>
    /// Integer, so a fractional radius cannot be held here and is truncated or rejected before it
    /// gets this far.
    /// </summary>
    private int m_radius;
    /// <summary>
    /// Reuses CandaoBusinessTime, so each entry is a begin/end pair of unparsed strings.
    /// </summary>
    private List<CandaoBusinessTime> m_deliveryTimes;
    private int m_weight;
    private int m_deliveryType;
    private int m_reachPart;
    /// <summary>
    /// The fees are float, so a sum of several fees can pick up binary rounding error; round before
    /// showing or comparing money.
    /// </summary>
    private float m_reachFee;
    private float m_deliveryFee;
    /// <summary>
    /// Each entry bundles the distance, time and weight markup lists described in
    /// CandaoDeliveryRangeMarkupRule.
    /// </summary>
    private List<CandaoDeliveryRangeMarkupRule> m_rangeMarkupRules;
    private bool m_isSpecialRange;

    public CandaoDeliveryRange()
    {
    }

    public int rangeId
    {
      get
      {
        return this.m_rangeId;
      }
      set
      {
        this.m_rangeId = value;
      }
    }

    public bool isSpecialRange
    {
      get
      {
        return this.m_isSpecialRange;
      }
      set
      {
        this.m_isSpecialRange = value;
      }
    }

    public List<object> coordinate
    {
      get
      {
        return this.m_coordinate;
      }
      set
      {
        this.m_coordinate = value;
      }
    }

    public string rangeName
    {
      get
      {
        return this.m_rangeName;
      }
      set
      {
        this.m_rangeName = value;
      }
    }

    public int rangeType
    {
      get
      {
        return this.m_rangeType;
      }
      set
      {
        this.m_rangeType = value;
      }
    }

    public int radius
    {
      get
      {
        return this.m_radius;
      }
      set
      {
        this.m_radius = value;
      }
    }

    public List<CandaoBusinessTime> deliveryTimes
    {
      get
      {
        return this.m_deliveryTimes;
      }
      set
      {
        this.m_deliveryTimes = value;
      }
    }

    public int weight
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

    public int deliveryType
    {
      get
      {
        return this.m_deliveryType;
      }
      set
      {
        this.m_deliveryType = value;
      }
    }

    public int reachPart
    {
      get
      {
        return this.m_reachPart;
      }
      set
      {
        this.m_reachPart = value;
      }
    }

    public float reachFee
    {
      get
      {
        return this.m_reachFee;
      }
      set
      {
        this.m_reachFee = value;
      }
    }

    public float deliveryFee
    {
      get
      {
        return this.m_deliveryFee;
      }
      set
      {
        this.m_deliveryFee = value;
      }
    }

    public List<CandaoDeliveryRangeMarkupRule> rangeMarkupRules
    {
      get
      {
        return this.m_rangeMarkupRules;
      }
      set
      {
        this.m_rangeMarkupRules = value;
      }
    }
  }
}
