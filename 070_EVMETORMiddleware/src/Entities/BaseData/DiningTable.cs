/*
 * Holds one row of dining table data as a serializable BaseEntity, and DiningTableMap binds its
 * properties to columns of selrofen_bt_table. It has no logic: the first sixteen properties are
 * virtual auto-properties and the last four are plain ones.
 */
using System;

using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.BaseData
{
	[Serializable]
	public class DiningTable : BaseEntity
	{
		#region Properties

		/// <summary>
		/// Id, Tableno and Temp together make up the three-part key declared in DiningTableMap.
		/// </summary>
		public virtual int Id
		{
			get;
			set;
		}

		public virtual string Tableno
		{
			get;
			set;
		}

		public virtual string Temp
		{
			get;
			set;
		}

		public virtual string Tablename
		{
			get;
			set;
		}

		public virtual string Typeno
		{
			get;
			set;
		}

		public virtual string Areano
		{
			get;
			set;
		}

		public virtual int Person
		{
			get;
			set;
		}

		public virtual string Billno
		{
			get;
			set;
		}

		public virtual string Lockflag
		{
			get;
			set;
		}

		public virtual string State
		{
			get;
			set;
		}

		public virtual DateTime? Opertime
		{
			get;
			set;
		}

		public virtual string Kind
		{
			get;
			set;
		}

		public virtual string Wayno
		{
			get;
			set;
		}

		public virtual string Lockman
		{
			get;
			set;
		}

		public virtual string Stopflag
		{
			get;
			set;
		}

		public virtual string CardId
		{
			get;
			set;
		}

		/// <summary>
		/// Unlike the properties above, this one and the three after it are not virtual, so a
		/// subclass cannot override them.
		/// </summary>
		public int ReceiptPrePrintProjectId
		{
			get;
			set;
		}

		public int ReceiptTotalPrintProjectId
		{
			get;
			set;
		}

		public string BanquetTypeNo
		{
			get;
			set;
		}

		public string LockNote
		{
			get;
			set;
		}

		#endregion Properties
	}
}
