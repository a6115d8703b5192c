using EvmeTor.Einvoice;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.Payments
{
    /// <summary>
    /// The till's e-invoice call: EvmetorEinviceManage.Main takes the request as JSON and always
    /// answers with a serialized result, also when the request cannot be read.
    /// </summary>
    public class EinvoiceEntryTests
    {
        [Fact]
        public void Unreadable_request_is_answered_with_a_failed_result()
        {
            JObject result = JObject.Parse(new EvmetorEinviceManage().Main("{EinvoiceType: 9, Json: "));

            Assert.Equal(0, (int)result["Code"]);
            Assert.False(string.IsNullOrEmpty((string)result["Message"]));
        }
    }
}
