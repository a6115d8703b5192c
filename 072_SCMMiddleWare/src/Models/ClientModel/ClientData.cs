/*
 * Describes one client, its contact details, internet IP and port, and the merchants attached to
 * it.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.ClientModel
{
    public class ClientData
    {
        public string ClientId { get; set; }

        public string Name { get; set; }

        public string Mobile { get; set; }

        public string InternetIp { get; set; }

        public string Port { get; set; }

        /// <summary>
        /// The list is not initialised here, so it stays null until a caller sets it.
        /// </summary>
        public IList<Merchant> Merchants { get; set; }
    }
}
