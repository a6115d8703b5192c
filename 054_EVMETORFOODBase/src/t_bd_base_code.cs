/*
 * Holds one code-table entry as six string fields with plain get/set properties and no validation.
 * Unset fields start as null. Instances can be copied through ICloneable and are marked for
 * runtime serialization.
 */
namespace EVMETOR.FOOD.Base
{
    using System;

    [Serializable]
    public class t_bd_base_code : ICloneable
    {
        private string _type_no;
        private string _code_id;
        private string _code_name;
        private string _english_name;
        private string _code_type;
        private string _memo;

        /// <summary>
        /// MemberwiseClone gives a shallow copy; since every field is a string, changing a property
        /// on the copy leaves the original untouched.
        /// </summary>
        public object Clone()
        {
            return base.MemberwiseClone();
        }

        /// <summary>
        /// No property trims, checks or defaults its value; whatever the caller stores, null
        /// included, is returned as is.
        /// </summary>
        public string type_no
        {
            get
            {
                return this._type_no;
            }
            set
            {
                this._type_no = value;
            }
        }

        public string code_id
        {
            get
            {
                return this._code_id;
            }
            set
            {
                this._code_id = value;
            }
        }

        public string code_name
        {
            get
            {
                return this._code_name;
            }
            set
            {
                this._code_name = value;
            }
        }

        public string english_name
        {
            get
            {
                return this._english_name;
            }
            set
            {
                this._english_name = value;
            }
        }

        public string code_type
        {
            get
            {
                return this._code_type;
            }
            set
            {
                this._code_type = value;
            }
        }

        public string memo
        {
            get
            {
                return this._memo;
            }
            set
            {
                this._memo = value;
            }
        }
    }
}
