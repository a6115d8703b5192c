/*
 * Keeps a process-wide cache of full member records, keyed by member number, and merges fresh
 * balance figures into them on each lookup. GetMemberInfo first asks the member service for a
 * small summary record. GetMemberInfoCache then reuses the cached full record, or reloads it
 * through GetMemberFromDB when the entry was cached on an earlier day or is older than the
 * summary's update time. In both cases six balance fields are copied from the summary onto the
 * returned record, so the cached object itself is changed. RemoveCacheMember drops one entry so
 * that the next lookup reloads it.
 */
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.ClientService.Services;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using JalviNo.Dinner.WCT3.ClientService.ServiceContainer;
using JalviNo.Dinner.SocketMiddleware.Interface;


using JalviNo.Dinner.WCT3.KZClientMiddleWare.Model;

namespace JalviNo.Dinner.WCT3.ClientService
{
    public static class MemberCacheMgr
    {
        public static object LOCK_ITEM = new object();

        public static ConcurrentDictionary<string, MemberCacheItem> cache = null;

        private static MemberClientService memberClientService = null;

        /// <summary>
        /// A static constructor runs once, so cache is always null here and the lock only wraps its
        /// creation; the service stays null if the container returns something that is not a
        /// MemberClientService.
        /// </summary>
        static MemberCacheMgr()
        {
            if(cache==null )
            {
                lock (LOCK_ITEM)
                {
                    if (cache == null)
                        cache = new ConcurrentDictionary<string, MemberCacheItem>();
                }
            }

            memberClientService = ClientServiceContainer.Instance.GetService<IMemberClientService>() as MemberClientService;
        }

        public static MemberClientService MemberService
        {
            get
            {
                return memberClientService;
            }
        }

        /// <summary>
        ///  根据会员号得到会员信息
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="phone"></param>
        /// <returns></returns>
        public static JalviNo.Dinner.SocketMiddleware.Model.MemberInfo GetMemberInfo(string sxid, string phone, string memberno, string openid)
        {
            //从服务端得到一个最新的会员信息，注意服务器不会返回会员的充值信息统计数据，如累计充值、累计充次等信息
            MemberInfoMini membermini = MemberService.GetMemberMini(sxid, phone, memberno, openid);
            // When the server returns no summary there is no member, and the local cache is not
            // consulted.
            if (membermini == null)
                return null;

            //这时再去从本地缓存中得到会员信息
            MemberInfo minfo = GetMemberInfoCache(membermini.memberno, membermini.update_time, membermini,sxid, phone, openid);

            return minfo;
        }


        /// <summary>
        ///  只读会员缓存中的
        /// </summary>
        /// <param name="memberno"></param>
        /// <returns></returns>
        private static MemberInfo GetMemberInfoCache(string memberno, DateTime curupdatetime, MemberInfoMini membermini, string sxid, string phone, string openid)
        {
            // The key is the summary's member number rather than an argument, so lookups by phone
            // or openid reach the same entry.
            if (cache.ContainsKey(memberno))
            {
                MemberCacheItem itemCache = cache[memberno];
                if(itemCache != null)
                {
                    // Example: an entry cached yesterday, or one whose stored update_time is 10:00
                    // while the summary says 10:05, is reloaded; because only the date part is
                    // compared, every entry also expires at midnight even if nothing changed.
                    if(itemCache.CacheDate.Date != DateTime.Now.Date   //如果不是当天的        
                        || itemCache.Member.update_time < curupdatetime ) //或是缓存的更新日期低于服务端更新的日期
                    {
                        //如果数据库中的缓存更新时间比当前缓冲中的还要大，则需要刷新缓存
                        MemberCacheItem itemDB = GetMemberFromDB(memberno,sxid, phone, openid);
                        // If the reload fails, the stale entry stays in the cache and null is
                        // returned.
                        if (itemDB != null)
                        {
                            itemDB.Member.amount = membermini.amount;
                            itemDB.Member.money = membermini.money;
                            itemDB.Member.point = membermini.point;
                            itemDB.Member.realamount = membermini.realamount;
                            itemDB.Member.ticketCount = membermini.ticketCount;
                            itemDB.Member.vch_realamount = membermini.vch_realamount;
                            //刷新
                            cache[memberno] = itemDB;

                            return itemDB.Member;
                        }
                        else
                            return null;
                    }
                    else
                    {
                        //使用缓存：用本地数据库更新的内容替换会员卡的一些信息
                        itemCache.Member.amount = membermini.amount;
                        itemCache.Member.money = membermini.money;
                        itemCache.Member.point = membermini.point;
                        itemCache.Member.realamount = membermini.realamount;
                        itemCache.Member.ticketCount = membermini.ticketCount;
                        itemCache.Member.vch_realamount = membermini.vch_realamount;
                        return itemCache.Member;
                    }
                }
                
            }

            // Reached when the key is absent or when its stored item is null.
            MemberCacheItem item = GetMemberFromDB(memberno, sxid, phone, openid);  
            if (item != null)
            {
                item.Member.amount = membermini.amount;
                item.Member.money = membermini.money;
                item.Member.point = membermini.point;
                item.Member.realamount = membermini.realamount;
                item.Member.ticketCount = membermini.ticketCount;
                item.Member.vch_realamount = membermini.vch_realamount;
                //添加
                cache.TryAdd(memberno, item);

                return item.Member;
            }
            else
                return null;
        }

        /// <summary>
        ///  清除会员卡缓存
        /// </summary>
        /// <param name="memberno"></param>
        public static void RemoveCacheMember(string memberno)
        {
            MemberCacheItem item = null;
            // Removing a key that is not present does nothing.
            cache.TryRemove(memberno, out item);
        }

        /// <summary>
        /// 从会员服务中得到会员信息并生成缓存项
        /// </summary>
        /// <param name="memberno"></param>
        /// <returns></returns>
        private static MemberCacheItem GetMemberFromDB(string memberno, string sxid, string phone, string openid)
        {
            MemberInfo minfo = MemberService.GetMember(memberno);
            if (minfo != null)
            {
                MemberCacheItem item = new MemberCacheItem();
                item.Member = minfo;
                // The load time is kept because its date drives the daily expiry check in
                // GetMemberInfoCache.
                item.CacheDate = DateTime.Now;
              
                return item;
            }
            else
                return null;
        }
    }
}
