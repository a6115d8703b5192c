/*
 * Serializable record of a factory number, a machine number, an operator id and a password, all
 * strings.
 */
using System;

namespace EVMETOR.Mobile.Common.ServiceModel
{
    [Serializable]
    public class OperatorModel
    {
        public string FactoryNo { get; set; }
        public string MachineNo { get; set; }

        public string OperId { get; set; }

        public string Password { get; set; }
    }
}
