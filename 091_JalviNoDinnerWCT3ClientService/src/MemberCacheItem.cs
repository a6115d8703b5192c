/*
 * Holds a MemberInfo together with a CacheDate timestamp.
 */
using JalviNo.Dinner.SocketMiddleware.Model;
using System;

namespace JalviNo.Dinner.WCT3.ClientService
{
    public class MemberCacheItem
    {
        public DateTime CacheDate { get; set; }
        public MemberInfo Member { get; set; }
    }
}
