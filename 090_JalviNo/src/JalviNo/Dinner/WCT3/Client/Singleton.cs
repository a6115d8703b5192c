using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// One window of each kind for the main window's menu: Get gives the form of type T, made
    /// anew once the last one was disposed.
    /// </summary>
    public static class Singleton<T> where T : Form, new()
    {
        private static T instance;

        public static T Get()
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new T();
                Singleton.Add(instance);
            }
            return instance;
        }
    }

    /// <summary>
    /// The menu's windows: one online view per page, and Dispose closing all the windows the
    /// menu opened (when the main window is hidden or closed).
    /// </summary>
    public static class Singleton
    {
        private static readonly List<Form> forms = new List<Form>();
        private static readonly Dictionary<OnlineViewType, OnlineView> views = new Dictionary<OnlineViewType, OnlineView>();

        internal static void Add(Form form)
        {
            lock (forms) forms.Add(form);
        }

        public static OnlineView GetOnlineView(OnlineViewType type)
        {
            OnlineView view;
            if (!views.TryGetValue(type, out view) || view.IsDisposed)
            {
                view = new OnlineView(type);
                views[type] = view;
                Add(view);
            }
            return view;
        }

        public static void Dispose()
        {
            List<Form> all;
            lock (forms)
            {
                all = new List<Form>(forms);
                forms.Clear();
            }
            views.Clear();
            foreach (var form in all)
            {
                if (!form.IsDisposed)
                    form.Dispose();
            }
        }
    }
}
