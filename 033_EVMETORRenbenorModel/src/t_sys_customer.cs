/*
 * Holds a customer record as plain string properties over private fields: name, branch_no, man,
 * address, zip, email, tel, fax, acct_back, acct_no and tax_no, with an IsNew flag and a shallow
 * Clone.
 */
using System;
namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// Serializable records fields, so renaming a private field changes the serialized form even
    /// when the property keeps its name.
    /// </summary>
    [Serializable]
    public class t_sys_customer : BaseEntity, ICloneable
    {
        /// <summary>
        /// No field has an initializer, so every property reads null on a new instance. Nothing
        /// here checks the format or length of the email, zip or number fields.
        /// </summary>
        private string _name;
        private string _branch_no;
        private string _man;
        private string _address;
        private string _zip;
        private string _email;
        private string _tel;
        private string _fax;
        private string _acct_back;
        private string _acct_no;
        private string _tax_no;

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        public string man
        {
            get { return _man; }
            set { _man = value; }
        }
        public string address
        {
            get { return _address; }
            set { _address = value; }
        }
        public string zip
        {
            get { return _zip; }
            set { _zip = value; }
        }
        public string email
        {
            get { return _email; }
            set { _email = value; }
        }
        public string tel
        {
            get { return _tel; }
            set { _tel = value; }
        }
        public string fax
        {
            get { return _fax; }
            set { _fax = value; }
        }
        public string acct_back
        {
            get { return _acct_back; }
            set { _acct_back = value; }
        }
        public string acct_no
        {
            get { return _acct_no; }
            set { _acct_no = value; }
        }
        public string tax_no
        {
            get { return _tax_no; }
            set { _tax_no = value; }
        }
        #region Interface IDataEntity
        private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
        #endregion Interface IDataEntity

        /// <summary>
        /// Copies IsNew along with the strings; since strings are immutable, later changes to the
        /// copy do not touch the original.
        /// </summary>
        public object Clone() { return MemberwiseClone(); }
    }
}
