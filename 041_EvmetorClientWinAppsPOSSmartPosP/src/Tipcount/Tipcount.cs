/*
 * Mirrors one prompt's flag and count in system parameters stored through SQLiteSystemParamTool,
 * under "Tip" and "Tipcount" followed by the trimmed key. The constructor loads both values, and
 * each setter writes through to the store. Assigning a different Count also raises the flag, which
 * only an explicit Refresh = false clears.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Tipcount{
    public class Tipcount
    {
        private  bool m_refresh;
        /// <summary>
        /// 提示key
        /// </summary>
         private  string m_key = "default";
        /// <summary>
        /// 是否有提示key
        /// </summary>
         private  string m_refreshkey = "Tipdefault";
        /// <summary>
        /// 提示数量key
        /// </summary>
         private  string m_countkey = "Tipcountdefault";
        /// <summary>
        /// 提示数量
        /// </summary>
        private  int m_count ;

        public Tipcount(string key)
        {
            m_key = key;
            // A null or empty key loads nothing, leaving the flag false, the count 0 and the
            // default keys for later writes; otherwise key "CandaoRefund" gives "TipCandaoRefund"
            // and "TipcountCandaoRefund".
            if (!string.IsNullOrEmpty(key))
            {
                m_refreshkey = "Tip"+key.Trim();
                m_countkey = "Tipcount"+ key.Trim();
              
                 // Only a stored value of exactly "Y" counts as true, and the fallback "Y" makes a
                 // missing flag true.
                 m_refresh = SQLiteSystemParamTool.GetValue(m_refreshkey, "Y", -1).Equals("Y");
                 // An unparsable stored count leaves the count at 0, since TryParse writes 0 on
                 // failure.
                 int.TryParse(SQLiteSystemParamTool.GetValue(m_countkey, "0", -1), out m_count);
            }            
        }

        /// <summary>
        /// 是否有提示
        /// </summary> 
        public bool Refresh {
            // Every assignment writes to the store, even when the value is unchanged.
            set {
                m_refresh = value;
                if (m_refresh)
                {
                    SQLiteSystemParamTool.SetValue(m_refreshkey, "Y", -1);
                }
                else
                {
                    SQLiteSystemParamTool.SetValue(m_refreshkey, "N", -1);
                }
            }
            get {
                return  m_refresh;
            }
        }
        /// <summary>
        /// 提示数量
        /// </summary>
        public int Count
        {
            set {
                // An equal value is a no-op; a changed one, even a drop from 3 to 0, is stored and
                // sets Refresh to true.
                if ((m_count != value))
                {
                    m_count = value;
                    SQLiteSystemParamTool.SetValue(m_countkey,m_count.ToString(), -1);
                    Refresh = true;
                }
                
            }
            get {
                return  m_count;
            }
        }
    }
}
