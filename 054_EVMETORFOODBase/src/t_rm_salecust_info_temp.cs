/*
 * Holds one temporary customer record: name, contact, address, phone and three spare text fields.
 * DshBll fills it from the first server row and saves it back through the server layer. Every
 * property just stores and returns its private string field, and Clone gives an independent copy.
 */
using System;

namespace EVMETOR.FOOD.Base
{
    [Serializable]
    public class t_rm_salecust_info_temp : ICloneable
    {
        private string _temp_cust_no;
        private string _cust_name;
        private string _cust_man;
        private string _cust_addr;
        private string _cust_tel;
        private string _cust_other1;
        private string _cust_other2;
        private string _cust_other3;

        public string temp_cust_no
        {
            get { return _temp_cust_no; }
            set { _temp_cust_no = value; }
        }
        public string cust_name
        {
            get { return _cust_name; }
            set { _cust_name = value; }
        }
        public string cust_man
        {
            get { return _cust_man; }
            set { _cust_man = value; }
        }
        public string cust_addr
        {
            get { return _cust_addr; }
            set { _cust_addr = value; }
        }
        public string cust_tel
        {
            get { return _cust_tel; }
            set { _cust_tel = value; }
        }
        public string cust_other1
        {
            get { return _cust_other1; }
            set { _cust_other1 = value; }
        }
        public string cust_other2
        {
            get { return _cust_other2; }
            set { _cust_other2 = value; }
        }
        public string cust_other3
        {
            get { return _cust_other3; }
            set { _cust_other3 = value; }
        }

        // Implement the Icloneable interface member 
        // This method copies each property from the current 
        //    object into a new object
        public object Clone()
        {
            // MemberwiseClone makes a shallow copy, but every field is a string, so reassigning
            // any property on the clone never changes the original.
            return this.MemberwiseClone();
        }
    }
}
