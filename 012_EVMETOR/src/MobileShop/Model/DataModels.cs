/*
 * Declares two data carriers: one holds a table's number, name, type, area, state, booking and
 * cost fields, and the other holds an operator's id, name and password. Each class is marked
 * [Serializable] for binary serialization and [DataContract] for the data-contract serializer. A
 * data contract only carries properties marked [DataMember], and every property here has that
 * mark.
 */
using System;
using System.Runtime.Serialization;

namespace MobileShop.Model
{
    /// <summary>
    /// Times such as dt_opertime and time_len are plain strings, so this class does no date parsing
    /// and carries whatever text is set.
    /// </summary>
    [Serializable()]
    [DataContract]
    public class selrofen_bt_table
    {
        [DataMember]
        public string ch_tableno { get; set; }
        [DataMember]
        public string ch_temp { get; set; }
        [DataMember]
        public int int_id { get; set; }
        [DataMember]
        public string vch_tablename { get; set; }
        [DataMember]
        public string ch_typeno { get; set; }
        [DataMember]
        public string ch_areano { get; set; }
        [DataMember]
        public int int_person { get; set; }
        [DataMember]
        public int forpeople { get; set; }
        [DataMember]
        public string ch_kind { get; set; }
        [DataMember]
        public string ch_wayno { get; set; }
        [DataMember]
        public string state { get; set; }
        [DataMember]
        public string time_len { get; set; }
        [DataMember]
        public string main_table { get; set; }
        [DataMember]
        public string bookflag { get; set; }
        [DataMember]
        public string bookinfo { get; set; }
        [DataMember]
        public string bookphone { get; set; }
        [DataMember]
        public string ch_typename { get; set; }
        [DataMember]
        public string ch_areaname { get; set; }
        [DataMember]
        public decimal num_cost { get; set; }
        [DataMember]
        public string dt_opertime { get; set; }
        [DataMember]
        public string ch_lockflag { get; set; }
    }

    [Serializable()]
    [DataContract]
    public class Selrofen_sys_operator
    {
        [DataMember]
        public string vch_operID { get; set; }

        [DataMember]
        public string vch_operator { get; set; }

        [DataMember]
        public string vch_password { get; set; }
    }
}
