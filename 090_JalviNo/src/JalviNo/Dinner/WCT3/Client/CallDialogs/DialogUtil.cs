/*
 * Queues the opening of a form of a given type on MainForm's UI thread and logs an error instead
 * when an open of that type is already pending. A shared dictionary keyed by form type holds a
 * flag, guarded by one lock object. The flag is set before the open is queued and cleared after
 * MainForm.OpenForm returns.
 */
using JalviNo.Dinner.WCT3.ClientService;
using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.WCT3.Client.CallDialogs
{
    public static class DialogUtil
    {
        private static object LOCK_ITEM = new object();

        /// <summary>
        /// Maps each requested form type to whether an open is queued or running; entries are added
        /// once and never removed.
        /// </summary>
        private static Dictionary<Type, bool> openlist = new Dictionary<Type, bool>();

        public static MainForm MainForm
        {
            get;
            set;
        }

        /// <summary>
        /// MainForm must be assigned before this runs. For example, with two back-to-back calls for
        /// the same type, the first sets the flag and queues the open, and the second finds the
        /// flag true and only logs.
        /// </summary>
        public static  void OpenFormFromAPICall(Type formType)
        {
            lock (LOCK_ITEM)
            {
            if (!openlist.ContainsKey(formType))
                lock (LOCK_ITEM)
                {
                    if (!openlist.ContainsKey(formType))
                        openlist.Add(formType, false);
                }
            if (!openlist[formType])
            {
                lock (LOCK_ITEM)
                {
                    if (!openlist[formType])
                    {
                        openlist[formType] = true;
                        MainForm.BeginInvoke(new Action(() => 
                        {
                            MainForm.OpenForm(formType);
                            // Runs on the UI thread after OpenForm returns, so a later call for
                            // this type is accepted again.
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
}
