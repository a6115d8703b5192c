/*
 * Carries a page index, a sort name and a sort direction as event data, stored in private fields
 * by the constructor.
 */
using System;

namespace EVMETOR.ExControls
{
    public class PagingEventArg:EventArgs
    {
        private int _intPageIndex;
        private string _sortName;
        private string _direction;

        public PagingEventArg(int PageIndex,string SortName,string Direction)
        {
            _intPageIndex=PageIndex;
            _sortName=SortName;
            _direction=Direction;
        }
    }
} 
