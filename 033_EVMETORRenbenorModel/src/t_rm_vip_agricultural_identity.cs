/*
 * Holds one member card's farming details: a planted area, up to five crop names, a breeding count
 * and up to five species names, each as a property over a private field. Every string starts empty
 * and both numbers start at 0, so a new instance never returns null. There is no validation, base
 * class or Clone.
 */
using EVMETOR.Renbenor.Model;
namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 农产品会员信息表
    /// </summary>
    public class t_rm_vip_agricultural_identity
    {
        /// <summary>
        /// Empty rather than null, so the card number can be compared without a null check.
        /// </summary>
        private string _card_id = string.Empty;
        /// <summary>
        /// 卡号
        /// </summary>
        public string card_id
        {
            get { return _card_id; }
            set { _card_id = value; }
        }

        /// <summary>
        /// A decimal, so fractional areas such as 2.5 are kept exactly; an unset area and an area
        /// of 0 look the same.
        /// </summary>
        private decimal _acreage = 0;
        /// <summary>
        /// 面积
        /// </summary>
        public decimal acreage
        {
            get { return _acreage; }
            set { _acreage = value; }
        }

        /// <summary>
        /// crop1 to crop5 are five separate slots, each starting empty. Nothing here fills them in
        /// order or stops the same crop appearing twice.
        /// </summary>
        private string _crop1 = string.Empty;
        /// <summary>
        /// 主要品种1
        /// </summary>
        public string crop1
        {
            get { return _crop1; }
            set { _crop1 = value; }
        }

        private string _crop2 = string.Empty;
        /// <summary>
        /// 主要品种2
        /// </summary>
        public string crop2
        {
            get { return _crop2; }
            set { _crop2 = value; }
        }

        private string _crop3 = string.Empty;
        /// <summary>
        /// 主要品种3
        /// </summary>
        public string crop3
        {
            get { return _crop3; }
            set { _crop3 = value; }
        }

        private string _crop4 = string.Empty;
        /// <summary>
        /// 主要品种4
        /// </summary>
        public string crop4
        {
            get { return _crop4; }
            set { _crop4 = value; }
        }

        private string _crop5 = string.Empty;
        /// <summary>
        /// 主要品种5
        /// </summary>
        public string crop5
        {
            get { return _crop5; }
            set { _crop5 = value; }
        }
        /// <summary>
        /// A decimal, so fractional values are accepted; it starts at 0, the same as an unset
        /// value.
        /// </summary>
        private decimal _breading = 0;
        /// <summary>
        /// 养殖数量
        /// </summary>
        public decimal breading
        {
            get { return _breading; }
            set { _breading = value; }
        }

        /// <summary>
        /// species1 to species5 work like the crop slots: five independent strings, all starting
        /// empty.
        /// </summary>
        private string _species1 = string.Empty;
        /// <summary>
        /// 品种1
        /// </summary>
        public string species1
        {
            get { return _species1; }
            set { _species1 = value; }
        }

        private string _species2 = string.Empty;
        /// <summary>
        /// 品种2
        /// </summary>
        public string species2
        {
            get { return _species2; }
            set { _species2 = value; }
        }

        private string _species3 = string.Empty;
        /// <summary>
        /// 品种3
        /// </summary>
        public string species3
        {
            get { return _species3; }
            set { _species3 = value; }
        }

        private string _species4 = string.Empty;
        /// <summary>
        /// 品种4
        /// </summary>
        public string species4
        {
            get { return _species4; }
            set { _species4 = value; }
        }

        private string _species5 = string.Empty;
        /// <summary>
        /// 品种5
        /// </summary>
        public string species5
        {
            get { return _species5; }
            set { _species5 = value; }
        }
    }
}
