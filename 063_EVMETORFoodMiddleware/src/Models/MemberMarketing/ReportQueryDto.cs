/*
 * Member report query values; Birthday is a non-nullable DateTime, so an unset birthday reads as
 * DateTime.MinValue, while every other field is a string.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.MemberMarketing
{
    public class ReportQueryDto
    {
        public string MemberType { get; set; }

        public string Cardno { get; set; }

        public string Memberno { get; set; }

        public string Member { get; set; }

        public string Tel { get; set; }

        public DateTime Birthday { get; set; }

        public string Id { get; set; }

        public string Address { get; set; }

        public string Handtel { get; set; }
    }
}
