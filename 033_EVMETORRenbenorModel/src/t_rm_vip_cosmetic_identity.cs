/*
 * Holds a VIP member's skin and cosmetic questionnaire answers, tied to a member card number in
 * card_id, each as a string or nullable date behind a plain property. Every string field starts
 * non-null: the free-text answers start as string.Empty and the coded answers as fixed strings of
 * zeros or "1", so readers get null only if a caller assigns it. Only dermatosis_date starts null.
 * The class has no base type, no Serializable attribute and no Clone.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 化妆品辨识信息
    /// </summary>
    public class t_rm_vip_cosmetic_identity
    {
        #region Model
        private string _card_id = string.Empty;
        /// <summary>
        /// Defaults to "1", not "0", so an instance that is never filled in already reads as having
        /// this question answered with "1".
        /// </summary>
        private string _is_dermatosis = "1";
        /// <summary>
        /// Null until set, so a fresh instance has the "1" answer above but no date to go with it.
        /// </summary>
        private DateTime? _dermatosis_date = null;
        private string _dermatosis_cause = string.Empty;
        /// <summary>
        /// Defaults to a four-character string of zeros; bother and attention below start as ten
        /// and five zeros. Nothing in the class checks the length or the characters of any value
        /// assigned later.
        /// </summary>
        private string _dermatosis_symptom = "0000";
        private string _is_hospital = "0";
        private string _bother = "0000000000";
        private string _attention = "00000";
        /// <summary>
        /// The five identity strings start empty. The summaries on their properties list numbered
        /// options, but the setters store any string as given without checking it against those
        /// numbers.
        /// </summary>
        private string _cosmetic_identity1 = string.Empty;
        private string _cosmetic_identity2 = string.Empty;
        private string _cosmetic_identity3 = string.Empty;
        private string _cosmetic_identity4 = string.Empty;
        private string _cosmetic_identity5 = string.Empty;

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string card_id
        {
            // Setters come before getters throughout this class, which has no effect on behaviour.
            set { _card_id = value; }
            get { return _card_id; }
        }
        /// <summary>
        /// 皮肤上是否有搔痒、肿胀、起红斑、起疹、溃烂、脱屑等症状？
        /// </summary>
        public string is_dermatosis
        {
            set { _is_dermatosis = value; }
            get { return _is_dermatosis; }
        }
        /// <summary>
        /// 皮肤症状出现时间
        /// </summary>
        public DateTime? dermatosis_date
        {
            set { _dermatosis_date = value; }
            get { return _dermatosis_date; }
        }
        /// <summary>
        /// 皮肤症状出现原因
        /// </summary>
        public string dermatosis_cause
        {
            set { _dermatosis_cause = value; }
            get { return _dermatosis_cause; }
        }
        /// <summary>
        /// 皮肤症状部位
        /// </summary>
        public string dermatosis_symptom
        {
            set { _dermatosis_symptom = value; }
            get { return _dermatosis_symptom; }
        }
        /// <summary>
        /// 有皮肤症状是否已经就医诊断治疗？
        /// </summary>
        public string is_hospital
        {
            set { _is_hospital = value; }
            get { return _is_hospital; }
        }
        /// <summary>
        /// 皮肤常见困扰类型（可多选）
        /// </summary>
        public string bother
        {
            set { _bother = value; }
            get { return _bother; }
        }
        /// <summary>
        /// 注意事项
        /// </summary>
        public string attention
        {
            set { _attention = value; }
            get { return _attention; }
        }
        /// <summary>
        /// 1:干性；2:中性；3:油性；4:混合性；5:敏感性；
        /// </summary>
        public string cosmetic_identity1
        {
            set { _cosmetic_identity1 = value; }
            get { return _cosmetic_identity1; }
        }
        /// <summary>
        /// 1:前颊部；2:眼周；3:额部；4:颌下；5:颈部；
        /// </summary>
        public string cosmetic_identity2
        {
            set { _cosmetic_identity2 = value; }
            get { return _cosmetic_identity2; }
        }
        /// <summary>
        /// 1:白天，每天防晒；2:白天，每周2-3次防晒；3:没有特定时间敷面膜；4:熬夜次数
        /// </summary>
        public string cosmetic_identity3
        {
            set { _cosmetic_identity3 = value; }
            get { return _cosmetic_identity3; }
        }
        /// <summary>
        /// 1:面膜敷在脸上哪些部位；2:一周的平均敷面膜时间；3:一周的平均喝水量
        /// </summary>
        public string cosmetic_identity4
        {
            set { _cosmetic_identity4 = value; }
            get { return _cosmetic_identity4; }
        }
        /// <summary>
        /// 1:化妆前洗脸的步骤；2:晚上睡觉之前放下什么衣物
        /// </summary>
        public string cosmetic_identity5
        {
            set { _cosmetic_identity5 = value; }
            get { return _cosmetic_identity5; }
        }
        #endregion Model

    }//public class
}//namespace
