/*
 * Pairs a string payload with the callback a queue worker runs on it.
 */
using System;
using EVMETOR.Core.Data;

namespace EVMETOR.DeliveryService.DataQueue
{
    public class QueueInvokeItem
    {
        public string Args { get; set; }

        public Action<string, IDatabaseHelper> Action { get; set; }
    }
}
