/*
 * Carries display settings as integer flags, a picture time, three string lists and a font name.
 * The constructor zeroes every flag, sets AdvertPicTime to 2 and gives each list its own empty
 * instance, so callers can add entries without a null check.
 */
using System.Collections.Generic;

namespace EVMETOR.WCTQueuingNumServices.Model
{
    public class DoubleSetting
    {
        public DoubleSetting()
        {
            Is_StartDoubleFrm = 0;
            DoubleType = 0;
            AdvertType = 0;
            IsTest = 0;
            AdvertPicTime = 2;
            AdvertStrContent = new List<string>();
            AdvertPic = new List<string>();
            AdvertWav = new List<string>();
            FontStyle = "微软雅黑";
        }


        public int Is_StartDoubleFrm { get; set; }

        //是否测试，1成员测试，否则反之
        public int IsTest { get; set; }
        public int DoubleType { get; set; }
        public List<string> AdvertStrContent { get; set; }

        public List<string> AdvertPic { get; set; }

        public int AdvertPicTime { get; set; }

        public List<string> AdvertWav { get; set; }
        public int AdvertType { get; set; }
        public string FontStyle { get; set; }
    }
}
