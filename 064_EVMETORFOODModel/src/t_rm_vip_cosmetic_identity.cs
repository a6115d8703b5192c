/*
 * Holds one card's skin and cosmetic answers as plain strings plus one nullable date. It has no
 * BaseEntity base, Serializable attribute or Clone, and every setter stores values unchanged, so
 * default lengths are not enforced.
 */
using System;

namespace EVMETOR.FOOD.Model
{
    public class t_rm_vip_cosmetic_identity
    {
        /// <summary>
        /// Strings default to empty or fixed strings rather than null, so a fresh instance can be
        /// read without null checks.
        /// </summary>
        private string _card_id = string.Empty;
        public string card_id
        {
            set { _card_id = value; }
            get { return _card_id; }
        }

        /// <summary>
        /// Starts at "1", whereas is_hospital starts at "0"; neither setter restricts the value.
        /// </summary>
        private string _is_dermatosis = "1";
        public string is_dermatosis
        {
            set { _is_dermatosis = value; }
            get { return _is_dermatosis; }
        }

        /// <summary>
        /// The only nullable member; it stays null until a date is assigned.
        /// </summary>
        private DateTime? _dermatosis_date = null;
        public DateTime? dermatosis_date
        {
            set { _dermatosis_date = value; }
            get { return _dermatosis_date; }
        }

        private string _dermatosis_cause = string.Empty;
        public string dermatosis_cause
        {
            set { _dermatosis_cause = value; }
            get { return _dermatosis_cause; }
        }

        /// <summary>
        /// Defaults to four '0' characters; bother holds ten and attention five, and each setter
        /// accepts a string of any other length.
        /// </summary>
        private string _dermatosis_symptom = "0000";
        public string dermatosis_symptom
        {
            set { _dermatosis_symptom = value; }
            get { return _dermatosis_symptom; }
        }

        private string _is_hospital = "0";
        public string is_hospital
        {
            set { _is_hospital = value; }
            get { return _is_hospital; }
        }

        private string _bother = "0000000000";
        public string bother
        {
            set { _bother = value; }
            get { return _bother; }
        }

        private string _attention = "00000";
        public string attention
        {
            set { _attention = value; }
            get { return _attention; }
        }

        /// <summary>
        /// The five identity strings are separate fields with the same empty default; none is
        /// derived from another.
        /// </summary>
        private string _cosmetic_identity1 = string.Empty;
        public string cosmetic_identity1
        {
            set { _cosmetic_identity1 = value; }
            get { return _cosmetic_identity1; }
        }

        private string _cosmetic_identity2 = string.Empty;
        public string cosmetic_identity2
        {
            set { _cosmetic_identity2 = value; }
            get { return _cosmetic_identity2; }
        }

        private string _cosmetic_identity3 = string.Empty;
        public string cosmetic_identity3
        {
            set { _cosmetic_identity3 = value; }
            get { return _cosmetic_identity3; }
        }

        private string _cosmetic_identity4 = string.Empty;
        public string cosmetic_identity4
        {
            set { _cosmetic_identity4 = value; }
            get { return _cosmetic_identity4; }
        }

        private string _cosmetic_identity5 = string.Empty;
        public string cosmetic_identity5
        {
            set { _cosmetic_identity5 = value; }
            get { return _cosmetic_identity5; }
        }
    }
}
