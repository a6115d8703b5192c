/*
 * Builds the common envelope for Candao takeaway API requests. The constructor loads the access
 * key and secret from SysConfig. Timestamp, ticket and sign are computed on first read and then
 * cached. Timestamp and ticket both come from one DateTime captured at construction, so they
 * describe the same moment. The signature is an MD5 over access key, action name, secret, stored
 * timestamp and the JSON of data, so all of these must be in place before sign is first read.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using System;
using System.Security.Cryptography;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao
{
    /// <summary>
    /// 接口请求基类
    /// </summary>
    public class BaseCandaoApiRequest
	{
		string m_accessKey;

		string m_sourceAccessKey;

		string m_actionName;

		long m_timestamp;

		string m_ticket;

		string m_sign = string.Empty;

		string m_vendor;

		string m_storeId;

		string m_serviceType = "pos";//美团外卖服务类型（bms-后台 crm-跟单 eco-商城 mis-外送 pos-餐厅）

		object m_data;

		string m_secret;

		string m_version;

		/// <summary>
		/// Captured at construction. Timestamp and ticket are derived from it only while they are
		/// still uncomputed, so replacing it afterwards leaves their cached values unchanged.
		/// </summary>
		DateTime m_dateTime = DateTime.Now;

		/// <summary>
		/// 请求基类构造
		/// </summary>
		public BaseCandaoApiRequest()
		{
			this.accessKey = SysConfig.TakeawayCandaoAccessKey;

			this.m_secret = SysConfig.TakeawayCandaoSecret;

			this.m_ticket = string.Empty;

			this.m_sign = string.Empty;

			this.m_timestamp = 0;
		}

		/// <summary>
		/// 接口方法名称
		/// </summary>
		public string actionName
		{
			get
			{
				return this.m_actionName;
			}
			set
			{
				this.m_actionName = value;
			}
		}

		/// <summary>
		/// 应用自己的AccessKey
		/// </summary>
		public string accessKey
		{
			get
			{
				return m_accessKey;
			}
			set
			{
				m_accessKey = value;
			}
		}

		/// <summary>
		/// 时间戳
		/// </summary>
		public long timestamp
		{
			get
			{
				// Zero means not yet computed; the first read stores milliseconds since the Unix
				// epoch, a 13-digit number, and keeps it.
				if (this.m_timestamp == 0)
				{
					this.m_timestamp = this.ConvertDateTimeToInt(this.m_dateTime);
				}
				return this.m_timestamp;
			}
			set
			{
				m_timestamp = value;
			}
		}

		/// <summary>
		/// 票据
		/// </summary>
		public string ticket
		{
			get
			{
				// Null or empty means not yet computed, so setting an empty ticket makes the next
				// read regenerate it from m_dateTime.
				if (string.IsNullOrEmpty(this.m_ticket))
				{
					this.m_ticket = this.GetTicket(this.m_dateTime);
				}
				return this.m_ticket;
			}
			set
			{
				this.m_ticket = value;
			}
		}

		/// <summary>
		/// 美团外卖服务类型（bms-后台 crm-跟单 eco-商城 mis-外送 pos-餐厅）
		/// </summary>
		public string serviceType
		{
			get
			{
				return m_serviceType;
			}
			set
			{
				m_serviceType = value;
			}
		}

		/// <summary>
		/// 接口签名
		/// </summary>
		public string sign
		{
			get
			{
				// Computed once, so later changes to data, actionName or secret do not alter it
				// unless sign is reset to empty. The raw m_timestamp field is concatenated, so it
				// stays 0 unless the timestamp property was read or set first.
				if (string.IsNullOrEmpty(this.m_sign))
				{
					string _rawStr = string.Format("{0}{1}{2}{3}{4}", m_accessKey, m_actionName, m_secret, m_timestamp, Newtonsoft.Json.JsonConvert.SerializeObject(m_data));
					this.m_sign = GetMD5(_rawStr);
				}
				return this.m_sign;
			}
			set
			{
				this.m_sign = value;
			}
		}

		/// <summary>
		/// 请求数据
		/// </summary>
		public object data
		{
			get
			{
				return m_data;
			}
			set
			{
				m_data = value;
			}
		}

		/// <summary>
		/// 渠道交互账户/美团账户
		/// </summary>
		public string sourceAccessKey
		{
			get
			{
				return m_sourceAccessKey;
			}
			set
			{
				m_sourceAccessKey = value;
			}
		}

		/// <summary>
		/// 渠道ransactions，如：mt——美团
		/// </summary>
		public string vendor
		{
			get
			{
				return m_vendor;
			}
			set
			{
				m_vendor = value;
			}
		}

		/// <summary>
		/// 门店id
		/// </summary>
		public string storeId
		{
			get
			{
				return m_storeId;
			}
			set
			{
				m_storeId = value;
			}
		}

		/// <summary>
		/// 请求时间，测试用，非必须参数
		/// </summary>
		public DateTime DateTime
		{
			get
			{
				return this.m_dateTime;
			}
			set
			{
				this.m_dateTime = value;
			}
		}

		/// <summary>
		/// 版本
		/// </summary>
		public string version
		{
			get
			{
				return this.m_version;
			}
			set
			{
				this.m_version = value;
			}
		}

		/// <summary>
		/// 接口密钥
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		public string secret
		{
			get
			{
				return m_secret;
			}
			set
			{
				this.m_secret = value;
			}
		}

		/// <summary>
		/// 美团当前服务类型枚举型
		/// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public TakeawayCandaoServiceType TakeawayCandaoServiceType
		{
			get
			{
				try
				{
					// Enum.Parse matches member names case-sensitively and also accepts numeric
					// strings. A null or unknown name throws and falls to the catch.
					TakeawayCandaoServiceType _em = (TakeawayCandaoServiceType)Enum.Parse(typeof(TakeawayCandaoServiceType), m_serviceType);
					return _em;
				}
				catch (Exception)
				{
					return TakeawayCandaoServiceType.pos;
				}
			}
		}

		/// <summary>
		/// 计算字符串的MD5
		/// </summary>
		/// <param name="myString"></param>
		/// <returns></returns>
		public static string GetMD5(string myString)
		{
			byte[] fromData = Encoding.UTF8.GetBytes(myString);
			byte[] targetData;
			using (MD5 md5 = new MD5CryptoServiceProvider())
			{
				targetData = md5.ComputeHash(fromData);
			}
			string byte2String = null;

			// Each of the 16 hash bytes becomes two lowercase hex digits, giving a 32-character
			// string.
			for (int i = 0; i < targetData.Length; i++)
			{
				byte2String += targetData[i].ToString("x2");
			}

			return byte2String;
		}

		/// <summary>
		/// 通过时间戳生成票据
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public string GetTicket(DateTime dt)
		{
			byte[] bytes;
			using (var md5 = new MD5CryptoServiceProvider())
			{
				// Hashes the time formatted to the second, so two requests created within the same
				// second get the same ticket.
				bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(dt.ToString("yyyyMMddHHmmss")));
			}
			var res = BitConverter.ToString(bytes).Replace("-", "").ToUpper();

			// Splits the 32 uppercase hex digits into groups of 8-4-4-4-12, the same grouping as a
			// GUID string.
			return $"{res.Substring(0, 8)}-{res.Substring(8, 4)}-{res.Substring(12, 4)}-{res.Substring(16, 4)}-{res.Substring(20, res.Length - 20)}";
		}

		/// <summary>
		/// 日期转化为时间戳
		/// </summary>
		/// <param name="time"></param>
		/// <returns></returns>
		public long ConvertDateTimeToInt(DateTime time)
		{
			// The epoch value is treated as UTC and converted to local time, so subtracting it
			// from a local time gives milliseconds since the Unix epoch. Ticks are 100 ns, hence
			// the division by 10000; one second after the epoch yields 1000.
			DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
			long t = (time.Ticks - start.Ticks) / 10000; //除10000调整为13位
			return t;
		}
	}
}
