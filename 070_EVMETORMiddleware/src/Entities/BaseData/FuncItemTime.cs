/*
 * Carries one row of selrofen_u_funitem_time as a serializable BaseEntity, and FuncItemTimeMap
 * binds each of its thirteen virtual auto-properties to a column.
 */
using System;
using EVMETOR.Core.Data;
using System.Xml.Serialization;
using AutoMapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.BaseData
{
	[Serializable]
	public class FuncItemTime : BaseEntity
	{
		public virtual string BillNo
		{
			get;
			set;
		}

		public virtual string TableNo
		{
			get;
			set;
		}

		public virtual string FunNo
		{
			get;
			set;
		}

		public virtual int Id
		{
			get;
			set;
		}

		/// <summary>
		/// dtBegin, dtEnd and Begin2 are nullable, while Amt, Start_Minute and Orderid are value
		/// types that read 0 when unset.
		/// </summary>
		public virtual DateTime? dtBegin
		{
			get;
			set;
		}

		public virtual DateTime? dtEnd
		{
			get;
			set;
		}

		public virtual DateTime? Begin2
		{
			get;
			set;
		}

		public virtual decimal Amt
		{
			get;
			set;
		}

		public virtual int Start_Minute
		{
			get;
			set;
		}

		public virtual string State
		{
			get;
			set;
		}

		public virtual int Orderid
		{
			get;
			set;
		}

		public virtual string FunWay
		{
			get;
			set;
		}

		public virtual string RemindFlag
		{
			get;
			set;
		}
	}
}
