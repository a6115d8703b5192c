/*
 * Computes the labels for a three-slot pager window from a total item count, a page size and the
 * current page, for a data-bound view. All three label getters derive from TotalPage, which is
 * recomputed on every read. Only setting CurrentPage tells the view to reread the labels, so after
 * changing PageSize or TotalCount, CurrentPage must be set again to refresh bindings.
 */
using System;
using System.ComponentModel;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway
{
    public class PagerViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public int TotalPage
        {
            get
            {
                // A zero page size is reset to 5 here, so this getter also writes the field and
                // never divides by zero.
                if (pageSize == 0)
                {
                    pageSize = 5;
                }
                // TotalCount is a double, so the division keeps its fraction before rounding up:
                // 12 items at 5 per page gives 2.4, hence 3 pages.
                int totalPageCount = (int)Math.Ceiling(TotalCount / pageSize);
                return totalPageCount;
            }
        }
        /// <summary>
        /// 当前页
        /// </summary>
        private int currentPage = 1;
        public int CurrentPage
        {
            get
            {
                return this.currentPage;
            }
            set
            {
                this.currentPage = value;
                OnPropertyChanged("FirstPage");
                OnPropertyChanged("SecondPage");
                OnPropertyChanged("ThirdPage");
            }
        }

        private int pageSize = 5;
        public int PageSize
        {
            get
            {
                return this.pageSize;
            }
            set
            {
                this.pageSize = value;
            }
        }

        /// <summary>
        /// Width of the pager window, which ThirdPage compares against.
        /// </summary>
        private int perTotalPage = 3;
        /// <summary>
        /// 总数
        /// </summary>
        public double TotalCount { get; set; }

        public string FirstPage
        {
            get
            {
                // With one page this slot is blank and SecondPage shows "1"; with two or three
                // pages the labels stay fixed at 1, 2 and 3.
                if (TotalPage <= 1)
                    return "";
                if (TotalPage <= 3)
                    return "1";
                if (currentPage == 1)
                    return "1";
                else
                    return (currentPage - 1).ToString();

            }

        }

        public string SecondPage
        {
            get
            {
                if (TotalPage <= 1)
                    return "1";
                if (TotalPage <= 3)
                    return "2";
                if (currentPage == 1)
                    return "2";
                else
                    return currentPage.ToString();
            }
        }

        public string ThirdPage
        {
            get
            {
                // With 7 pages the window shows 3, 4, 5 on page 4, and 6, 7 with this slot blank
                // on page 7.
                if (TotalPage < perTotalPage)
                    return "";
                if (TotalPage == 3)
                    return "3";

                if (currentPage == 1)
                    return "3";
                else
                {
                    if (currentPage + 1 <= TotalPage)
                        return (currentPage + 1).ToString();
                    else
                        return "";
                }
            }
        }

        private void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
