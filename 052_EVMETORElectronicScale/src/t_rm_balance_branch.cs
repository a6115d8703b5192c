/*
 * Holds one per-counter settlement row as string and nullable-decimal properties, plus an IsNew
 * flag. The accessors are plain get/set with no checks. Identity comes from BaseEntity, so
 * equality and hashing use Key, not these fields. Clone makes a shallow copy that shares the Key
 * and therefore compares equal to the original.
 */
using System;

namespace EVMETOR.ElectronicScale
{
	/// <summary>
	/// 分柜结算(Class)
	/// </summary>
    public class t_rm_balance_branch : BaseEntity, System.ICloneable
	{
		#region 个性化定义变量初始值...
		#region 字段个性化定义变量初始值...
		/// <summary>
		/// Every backing field starts as null. Only tare and packweight are numeric, as nullable
		/// decimals; all the others are strings.
		/// </summary>
		private string _flow;
		private string _branch_no;
		private string _partno;
		private string _id;
		private string _item_no;
		private string _weighing;
		private string _usedate;
		private string _bartype;
		private string _unit;
		private System.Nullable<decimal> _tare;
		private string _packtype;
		private System.Nullable<decimal> _packweight;
		private string _packerror;
		private string _account;
		private string _other1;
		private string _other2;
		private string _other3;
		private string _other4;
		private string _other5;
		private string _other6;
		private string _other7;
		private string _other8;
		#endregion
		#region 虚拟字段的个性化定义变量初始值...
        /// <summary>
        /// This flag is separate from the record's columns and starts false. It plays no part in
        /// equality.
        /// </summary>
        private bool _isNew = false;
		#endregion
		#endregion

		#region 个性化定义函数或过程...

	///<summary>
	///字段[flow]的访问器(*)
	///</summary>
        public string flow
	{
		get{return _flow;}
		set{_flow = value;}
	}

	///<summary>
	///字段[branch_no]的访问器(分柜编号)
	///</summary>
        public string branch_no
	{
		get{return _branch_no;}
		set{_branch_no = value;}
	}

	///<summary>
	///字段[partno]的访问器(分柜号)
	///</summary>
        public string partno
	{
		get{return _partno;}
		set{_partno = value;}
	}

	///<summary>
	///字段[id]的访问器(班组)
	///</summary>
        public string id
	{
		get{return _id;}
		set{_id = value;}
	}

	///<summary>
	///字段[item_no]的访问器(商品编码)
	///</summary>
        public string item_no
	{
		get{return _item_no;}
		set{_item_no = value;}
	}

	///<summary>
	///字段[weighing]的访问器(计重未/件数)
	///</summary>
        public string weighing
	{
		get{return _weighing;}
		set{_weighing = value;}
	}

	///<summary>
	///字段[usedate]的访问器(使用日期)
	///</summary>
        public string usedate
	{
		get{return _usedate;}
		set{_usedate = value;}
	}

	///<summary>
	///字段[bartype]的访问器(条码类型)
	///</summary>
        public string bartype
	{
		get{return _bartype;}
		set{_bartype = value;}
	}

	///<summary>
	///字段[unit]的访问器(商品单位)
	///</summary>
        public string unit
	{
		get{return _unit;}
		set{_unit = value;}
	}

	///<summary>
	///字段[tare]的访问器(皮重)
	///</summary>
        public System.Nullable<decimal> tare
	{
		get{return _tare;}
		set{_tare = value;}
	}

	///<summary>
	///字段[packtype]的访问器(包装类型)
	///</summary>
        public string packtype
	{
		get{return _packtype;}
		set{_packtype = value;}
	}

	///<summary>
	///字段[packweight]的访问器(包装重量)
	///</summary>
        public System.Nullable<decimal> packweight
	{
		get{return _packweight;}
		set{_packweight = value;}
	}

	///<summary>
	///字段[packerror]的访问器(包装误差)
	///</summary>
        public string packerror
	{
		get{return _packerror;}
		set{_packerror = value;}
	}

	///<summary>
	///字段[account]的访问器(核算标记)
	///</summary>
        public string account
	{
		get{return _account;}
		set{_account = value;}
	}

	///<summary>
	///字段[other1]的访问器(扩充字段1)
	///</summary>
        public string other1
	{
		get{return _other1;}
		set{_other1 = value;}
	}

	///<summary>
	///字段[other2]的访问器(扩充字段2)
	///</summary>
        public string other2
	{
		get{return _other2;}
		set{_other2 = value;}
	}

	///<summary>
	///字段[other3]的访问器(扩充字段3)
	///</summary>
        public string other3
	{
		get{return _other3;}
		set{_other3 = value;}
	}

	///<summary>
	///字段[other4]的访问器(扩充字段4)
	///</summary>
        public string other4
	{
		get{return _other4;}
		set{_other4 = value;}
	}

	///<summary>
	///字段[other5]的访问器(扩充字段5)
	///</summary>
        public string other5
	{
		get{return _other5;}
		set{_other5 = value;}
	}

	///<summary>
	///字段[other6]的访问器(扩充字段6)
	///</summary>
        public string other6
	{
		get{return _other6;}
		set{_other6 = value;}
	}

	///<summary>
	///字段[other7]的访问器(扩充字段7)
	///</summary>
        public string other7
	{
		get{return _other7;}
		set{_other7 = value;}
	}

	///<summary>
	///字段[other8]的访问器(扩充字段8)
	///</summary>
        public string other8
	{
		get{return _other8;}
		set{_other8 = value;}
	}

	///<summary>
	///字段[isNew]的访问器(是否台帐新增)
	///</summary>
        public bool IsNew
	{
		// This is a plain flag with no side effects; callers set and read it.
		get{return _isNew;}
		set{_isNew = value;}
	}

	///<summary>
	///克隆当前对象
	///</summary>
        public object Clone()
	{
		// MemberwiseClone copies every field, including the base key, so clone == original. The
		// fields are strings, nullable decimals and a bool, so setting a property on the clone
		// leaves the original unchanged.
		return MemberwiseClone();
	}

		#endregion
	}
}
