/*
 * Data holder pairing a Bustype code and a BustypeName with a list of time strings.
 */
using System.Collections.Generic;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public class ShiBieModel
    {
        public string Bustype { get; set; }
        public string BustypeName { get; set; }
        public List<string> TimeList { get; set; }
    }
}
