/*
 * Brings the POS database schema up to the shape the rest of the program expects, using
 * PostgreSQL-style ALTER TABLE statements sent through ComEntityBase.Execute with the shared
 * _connectstring. UpdateMakeOutSql adds each column that HasField reports missing.
 * UpdateColumnMakeOutSql converts memo columns to text. UpdateColumnPrimarykeyMakeOutSql rebuilds
 * two primary keys around tenantid and branchid, needs columns the first method adds, and disposes
 * _connectstring when done. Each method wraps its steps in one try, so the first failing statement
 * skips the rest of that method.
 */
using System;
using System.Linq;
using Microsoft.Common;

using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.Common
{
    public partial class SysCreateDb
    {
        /// <summary>
        /// A column is added only when HasField returns false for it, so a rerun skips columns
        /// already present and a run that stopped part way can resume.
        /// </summary>
        public static void UpdateMakeOutSql()
        {
            try
            {
                // The out table and its log table get the same operator, order time, member and
                // main order columns. SubdId, PositionMemo and CategoryId go only on the out
                // table.
                if (!HasField("vch_operid", "selrofen_u_out"))
                    ComEntityBase.Execute(@"alter table selrofen_u_out add COLUMN vch_operid varchar(6) null", _connectstring);

                if (!HasField("dt_ordertime", "selrofen_u_out"))
                    ComEntityBase.Execute(@"alter table selrofen_u_out add COLUMN dt_ordertime timestamp null", _connectstring);

                if (!HasField("MemberId", "selrofen_u_out"))
                    ComEntityBase.Execute(@"alter table selrofen_u_out add COLUMN MemberId bigint null", _connectstring);

                if (!HasField("mainOrderNo", "selrofen_u_out"))
                    ComEntityBase.Execute(@"alter table selrofen_u_out add COLUMN mainOrderNo Varchar(30) null", _connectstring);

                if (!HasField("SubdId", "selrofen_u_out"))
                    ComEntityBase.Execute(@"alter table selrofen_u_out add COLUMN SubdId bigint", _connectstring);

                if (!HasField("PositionMemo", "selrofen_u_out"))
                    ComEntityBase.Execute(@"alter table selrofen_u_out add COLUMN PositionMemo text", _connectstring);

                if (!HasField("CategoryId", "selrofen_u_out"))
                    ComEntityBase.Execute(@"alter table selrofen_u_out add COLUMN CategoryId bigint", _connectstring);

                if (!HasField("vch_operid", "selrofen_u_out_log"))
                    ComEntityBase.Execute(@"alter table selrofen_u_out_log add COLUMN vch_operid varchar(6) null", _connectstring);

                if (!HasField("dt_ordertime", "selrofen_u_out_log"))
                    ComEntityBase.Execute(@"alter table selrofen_u_out_log add COLUMN dt_ordertime timestamp null", _connectstring);

                if (!HasField("MemberId", "selrofen_u_out_log"))
                    ComEntityBase.Execute(@"alter table selrofen_u_out_log add COLUMN MemberId bigint null", _connectstring);

                if (!HasField("mainOrderNo", "selrofen_u_out_log"))
                    ComEntityBase.Execute(@"alter table selrofen_u_out_log add COLUMN mainOrderNo Varchar(30) null", _connectstring);

                // Adding a not null column with default 0 gives every existing row the value 0.
                // Old settings, printer and queue rows therefore sit under tenant 0 and branch 0.
                if (!HasField("tenantid", "selrofen_u_settings"))
                    ComEntityBase.Execute(@"alter table selrofen_u_settings add COLUMN tenantid bigint not null default 0", _connectstring);

                if (!HasField("branchid", "selrofen_u_settings"))
                    ComEntityBase.Execute(@"alter table selrofen_u_settings add COLUMN branchid bigint not null default 0", _connectstring);

                if (!HasField("tenantid", "selrofen_sys_pos_printer"))
                    ComEntityBase.Execute(@"alter table selrofen_sys_pos_printer add COLUMN tenantid bigint not null default 0", _connectstring);

                if (!HasField("branchid", "selrofen_sys_pos_printer"))
                    ComEntityBase.Execute(@"alter table selrofen_sys_pos_printer add COLUMN branchid bigint not null default 0", _connectstring);

                if (!HasField("tenantid", "selrofen_bt_queuetype"))
                    ComEntityBase.Execute(@"alter table selrofen_bt_queuetype add COLUMN tenantid bigint not null default 0", _connectstring);

                if (!HasField("branchid", "selrofen_bt_queuetype"))
                    ComEntityBase.Execute(@"alter table selrofen_bt_queuetype add COLUMN branchid bigint not null default 0", _connectstring);

                // Existing queue type rows all receive Id 0 and Revision 0 here. For example, a
                // table with three rows ends with three rows whose Id is 0.
                if (!HasField("Id", "selrofen_bt_queuetype"))
                    ComEntityBase.Execute(@"alter table selrofen_bt_queuetype add COLUMN Id bigint not null default 0", _connectstring);

                if (!HasField("Revision", "selrofen_bt_queuetype"))
                    ComEntityBase.Execute(@"alter table selrofen_bt_queuetype add COLUMN Revision bigint not null default 0", _connectstring);

                if (!HasField("tenantid", "t_qu_queue"))
                    ComEntityBase.Execute(@"alter table t_qu_queue add COLUMN tenantid bigint not null default 0", _connectstring);

                if (!HasField("branchid", "t_qu_queue"))
                    ComEntityBase.Execute(@"alter table t_qu_queue add COLUMN branchid bigint not null default 0", _connectstring);

                if (!HasField("MemberId", "t_qu_queue"))
                    ComEntityBase.Execute(@"alter table t_qu_queue add COLUMN MemberId bigint null", _connectstring);

                if (!HasField("queueid", "t_qu_queue"))
                    ComEntityBase.Execute(@"alter table t_qu_queue add COLUMN queueid bigint not null default 0", _connectstring);

            }
            catch (Exception err)
            {
                // The exception is logged and not rethrown, so the caller goes on. Columns added
                // before the failing statement stay in place.
                GLog.Instance.WriteLog("error from SysCreateDb.UpdateMakeOutSql()" + err.Message, GLogEnum.Exception);
            }



        }

        /// <summary>
        /// A column is converted only when DiffFieldType returns false for the column, table and
        /// type string given. An example is "character varying(50)" for vch_print_memo. The result
        /// rests on how DiffFieldType compares that string with the stored type.
        /// </summary>
        public static void UpdateColumnMakeOutSql()
        {
            try
            {
                // Converting varchar to text keeps the stored strings and lifts the length limit
                // given in the type string.
                if (!DiffFieldType("vch_print_memo", "selrofen_u_out_log", "character varying(50)"))
                    ComEntityBase.Execute(@"alter table selrofen_u_out_log alter COLUMN vch_print_memo type text ", _connectstring);
                if (!DiffFieldType("vch_print_memo", "selrofen_u_out", "character varying(50)"))
                    ComEntityBase.Execute(@"alter table selrofen_u_out alter COLUMN vch_print_memo  type text", _connectstring);
                if (!DiffFieldType("vch_print_memoall", "selrofen_u_out_log", "character varying(50)"))
                    ComEntityBase.Execute(@"alter table selrofen_u_out_log alter COLUMN vch_print_memoall type text ", _connectstring);
                if (!DiffFieldType("vch_memo", "selrofen_u_out_log", "character varying(30)"))
                    ComEntityBase.Execute(@"alter table selrofen_u_out_log alter COLUMN vch_memo  type text", _connectstring);
                if (!DiffFieldType("vch_print_memoall", "selrofen_u_out", "character varying(50)"))
                    ComEntityBase.Execute(@"alter table selrofen_u_out alter COLUMN vch_print_memoall  type text", _connectstring);
                if (!DiffFieldType("vch_memo", "selrofen_u_out", "character varying(30)"))
                    ComEntityBase.Execute(@"alter table selrofen_u_out alter COLUMN vch_memo  type text", _connectstring);
            }
            catch (Exception err)
            {
                // Only err.Message is logged, and type changes later in the list are skipped once
                // one fails.
                GLog.Instance.WriteLog("error from SysCreateDb.UpdateColumnMakeOutSql()" + err.Message, GLogEnum.Exception);
            }
        }

        /// <summary>
        /// HasPrimarykey gets the lowercase constraint name while the SQL writes it with capitals.
        /// Unquoted PostgreSQL identifiers fold to lower case, so both name the same constraint.
        /// The replacement key gets a 1 suffix, so on a later run the check is false and nothing is
        /// repeated.
        /// </summary>
        public static void UpdateColumnPrimarykeyMakeOutSql()
        {
            try
            {
                if (HasPrimarykey("pk_selrofen_u_settings"))
                {
                    // Needs the tenantid and branchid columns, so UpdateMakeOutSql must run first.
                    // If existing rows share the same key under the default tenant and branch 0,
                    // adding the key fails and the old primary key is kept.
                    ComEntityBase.Execute(@"alter table selrofen_u_settings drop CONSTRAINT PK_selrofen_u_settings, add CONSTRAINT PK_selrofen_u_settings1 primary key(tenantid, branchid, key)", _connectstring);
                }
                // The printer key becomes tenantid, branchid and dev_name, so a device name may
                // appear once per tenant and branch. If the settings statement throws, this one is
                // skipped.
                if (HasPrimarykey("pk_selrofen_sys_pos_printer"))
                {
                    ComEntityBase.Execute(@"alter table selrofen_sys_pos_printer drop CONSTRAINT PK_selrofen_sys_pos_printer, add CONSTRAINT PK_selrofen_sys_pos_printer1 primary key(tenantid, branchid, dev_name)", _connectstring);
                }
            }
            catch (Exception err)
            {
                GLog.Instance.WriteLog("error from SysCreateDb.UpdateColumnPrimarykeyMakeOutSql()" + err.Message, GLogEnum.Exception);
            }
            finally
            {
                // This runs whether or not the key changes succeeded, so _connectstring has been
                // disposed once the method returns.
                _connectstring.Dispose();
            }
        }

    }
}
