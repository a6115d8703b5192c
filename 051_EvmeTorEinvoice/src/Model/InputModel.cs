using Newtonsoft.Json;

namespace EvmeTor.Einvoice.Model
{
    /// <summary>
    /// What the till hands to EvmetorEinviceManage.Main as JSON: the e-invoice platform
    /// (EinvoiceName: "诺诺", else 石基), the call type (EinvoiceType: 0 settings text, 1 settings
    /// dialog, 2 bill head, 3 items, 4 payments, 9 issue) and the call's data (Json, fields joined
    /// by '^', rows by '|').
    /// </summary>
    public class InputModel
    {
        public string EinvoiceName { get; set; }

        public int EinvoiceType { get; set; }

        public string Json { get; set; }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
