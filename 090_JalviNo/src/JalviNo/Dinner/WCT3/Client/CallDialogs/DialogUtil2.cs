/*
 * Does the same one-at-a-time queued opening of forms by type as DialogUtil, but against a
 * MainCentetForm2. Its first checks go through small helpers that each take the lock only for
 * their own read. Because those reads and the later update are separate lock sections, each
 * decision is checked again inside the lock before it is acted on.
 */
using JalviNo.Dinner.WCT3.ClientService;
using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.WCT3.Client.CallDialogs
{
    public static class DialogUtil2
    {
        private static object LOCK_ITEM = new object();

        private static Dictionary<Type, bool> openlist = new Dictionary<Type, bool>();

        private static bool IsListed(Type formType)
        {
            lock (LOCK_ITEM)
                return openlist.ContainsKey(formType);
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for a type that was never listed, so this is
        /// only called after the listing step.
        /// </summary>
        private static bool IsOpen(Type formType)
        {
            lock (LOCK_ITEM)
                return openlist[formType];
        }

        public static MainCentetForm2 MainForm
        {
            get;
            set;
        }

        public static void OpenFormFromAPICall(Type formType)
        {
            if (!IsListed(formType))
                lock (LOCK_ITEM)
                {
                    if (!openlist.ContainsKey(formType))
                        openlist.Add(formType, false);
                }
            if (!IsOpen(formType))
            {
                lock (LOCK_ITEM)
                {
                    if (!openlist[formType])
                    {
                        // Set before BeginInvoke so that a caller arriving before the UI thread
                        // runs the delegate is refused.
                        openlist[formType] = true;
                        MainForm.BeginInvoke(new Action(() =>
                        {
                            MainForm.OpenForm(formType);
                            lock (LOCK_ITEM)
                                openlist[formType] = false;
                        }));
                    }
                    else
                        ClientLogger.Error("请不要重复开启窗口：" + formType.FullName, null);
                }

            }
            else
            {
                ClientLogger.Error("请不要重复开启窗口：" + formType.FullName, null);
            }

        }
    }
}
