using System;

namespace EVMETOR.Hardware
{
	/// <summary>
	/// 电子秤接口
	/// </summary>
	public interface IBalance: IDisposable
	{
		/// <summary>
		/// 名称
		/// </summary>
		string Name { get; }

		/// <summary>
		/// 取得重量
		/// </summary>
		decimal GetWeight();
	}
}

namespace EVMETOR.Hardware.Balance
{
	/// <summary>
	/// 电子秤类型
	/// </summary>
	public enum BalanceType
	{
		/// <summary>
		/// 无
		/// </summary>
		NONE,

		/// <summary>
		/// DS788Digi电子秤：DS788 Digi-8001  7.5 K X 2.5g
		/// </summary>
		DS788DIGI,

		/// <summary>
		/// 玛信电子秤Digi：Digi-5800LCD  30KG X 2g
		/// </summary>
		DIGI5800,

		/// <summary>
		/// 亚数电子秤ACS蓝牙e：ACS-AA5A-30A 蓝牙传输 K
		/// </summary>
		ACSAa5a,

		/// <summary>
		/// 亚数电子秤ACS蓝牙e：ACS ACS-AA5A-30A  15 KG X 5g
		/// </summary>
		ACSAa5a30,

		/// <summary>
		/// 亚数电子秤ACS蓝牙o：ACS -15 Ab   15KG X 5g
		/// </summary>
		ACS15Ab,

		/// <summary>
		/// 亚数电子秤ACS蓝牙z：ACS -6SY -30a 15KG X 5g
		/// </summary>
		ACSSY,

		/// <summary>
		/// 大志电子称D：DIBALG-100 30K X 5g
		/// </summary>
		DIBALG100,

		/// <summary>
		/// 大志电子称，威康电子称W，DATA海 DS1X  7.5 K X 2.5g
		/// </summary>
		DS1X,

		/// <summary>
		/// 常衡电子秤C: DS2X Model：TCS  3KG X 1G
		/// </summary>
		DS2X,

		/// <summary>
		/// ecoasia电子秤，泛亚泰克  3KG X 1g
		/// </summary>
		ECOASIA,

		/// <summary>
		/// 惠而放电子称F：HBFH-30、HBFH-15KG  15KG X 5G
		/// </summary>
		HBFH,

		/// <summary>
		/// 奥豪斯电子称A：OHAUS Model: CL5000SI  15kg X 5G
		/// </summary>
		OSX615,

		/// <summary>
		/// 奥豪斯电子称，OS电子称OHAUS，3KG X 1GOS电子称，OMAS，1KX0.5G OS电子称，ORAS 电子称OS电子称：OS2CX
		/// </summary>
		OS2CX,

		/// <summary>
		/// 奥豪斯电子称，OS电子称OHAUS，3KG X 1GOS电子称，OMAS，1KX0.5G OS电子称，ORAS 电子称OS电子称：OS2X
		/// </summary>
		OS2X,

		/// <summary>
		/// 普利逊电称：PS1XD
		/// </summary>
		PS1XD,

		/// <summary>
		/// 普利逊电称：PS1X
		/// </summary>
		PS1X,

		/// <summary>
		/// TLDi-Smart：电子秤：TLD 作为该电子秤协议的前缀 =》 15KG X 5G
		/// </summary>
		TLDISMART,
		
		/// <summary>
		/// (ACS: 亚数电子秤) 协议：TLen-000.00kg\r\n ACS-JJ: 15, 30KG x 5g
		/// </summary>
		ACSJJ,

		/// <summary>
		/// (ZKS: 中科电子称) 协议：ZY+00001.500E
		/// </summary>
		ZKYT,

		/// <summary>
		/// (ACS: 中科ACS-S313) 协议：TLen-000.00kg\r\n
		/// </summary>
		ZKYT_ACS_S313,

        /// <summary>
		/// (YS_C_138: 英衡电子秤6kg) 协议：TLen-000.00kg\r\n
		/// </summary>
		YS_C_138,

		/// <summary>
		/// (XK3190_A12E) 协议：TLen-000.00kg\r\n
		/// </summary>
        XK3190_A12E,

        /// <summary>
        /// (ACS6WAN：亚数电子秤) 
        /// </summary>
        ACS6WAN,

        /// <summary>
        /// 真普1254(读数线程);本源码中无其驱动
        /// </summary>
        真普_1254_thread,

        /// <summary>
        /// 无(NONE 的另一写法)
        /// </summary>
        None = NONE
	}

}
