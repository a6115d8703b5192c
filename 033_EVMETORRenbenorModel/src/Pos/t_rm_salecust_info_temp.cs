/*
 * Holds a temporary customer's name, contact, address, phone, three extra fields and a sending
 * operator as plain string properties over private fields, and can copy itself. It derives from no
 * base class and has no IsNew flag.
 */
using System;

namespace EVMETOR.Renbenor.Model.Pos
{
     /// <summary>
     /// Serializable works on fields, so binary serialization writes the private backing fields
     /// below, not the property names.
     /// </summary>
     [Serializable]
    public class t_rm_salecust_info_temp:ICloneable
    {
         private string _temp_cust_no;
         private string _cust_name;
         private string _cust_man;
         private string _cust_addr;
         private string _cust_tel;
         private string _cust_other1;
         private string _cust_other2;
         private string _cust_other3;
         /// <summary>
         /// No field has an initializer, so every property reads null on a new instance.
         /// </summary>
         private string _send_oper;

         public string Send_Oper
         {
             get { return _send_oper; }
             set { _send_oper = value; }
         }

        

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
        /// <summary>
        /// Every field is a string and strings are immutable, so this shallow copy behaves as an
        /// independent copy.
        /// </summary>
        public object Clone() { return MemberwiseClone(); }
    }
}
