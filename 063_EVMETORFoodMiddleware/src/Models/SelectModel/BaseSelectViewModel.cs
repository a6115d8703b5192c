/*
 * Builds the settings object for a grid-style selection popup and serializes it to JSON.
 * BaseSelectViewColumn describes one column. BaseSelectViewModel exposes fixed grid options and a
 * columns property that wraps its single column list in an outer list. ToString clears that list,
 * lets the subclass refill it through GetColumns, then serializes the model, so the columns are
 * filled only during ToString. BranchSelectViewModel is one such subclass, with a fixed id field,
 * a fixed prompt and eight columns.
 */
using EVMETOR.Food.Middleware.Utils;
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.SelectModel
{
    [Serializable]
    public class BaseSelectViewColumn : BaseViewModel
    {
        public virtual string title { get; set; }
        public virtual string field { get; set; }
        public virtual int width { get; set; }
        /// <summary>
        /// halign is always center and has no setter.
        /// </summary>
        public virtual string halign { get { return "center"; } }
        public bool hidden { get; set; }
        /// <summary>
        /// _align is a public field, so it is exposed next to align to any serializer that writes
        /// public fields.
        /// </summary>
        public string _align=string.Empty;
        public virtual string align {
            // When _align is empty, the default comes from columntype: Amount or Qty gives right
            // and any other type gives left. Setting align to null or an empty string brings the
            // default back.
            get
            {
                if (string.IsNullOrEmpty(_align))
                {
                    if (columntype == SelectType.Amount || columntype == SelectType.Qty)
                        return "right";
                    else
                        return "left";
                }
                else
                    return _align;
            }
            set {
                _align = value;
            }
        }
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SelectType columntype { get; set; }
    }
    [Serializable]
    public class BaseSelectViewModel : BaseViewModel
    {
        private bool _singleSelect = true;
        private bool _striped = true;
        private bool _fitColumns = false;
        private bool _rownumbers = true;
        private bool _pagination = true;
        private int _pageNumber = 1;
        private int _pageSize = 20;
        /// <summary>
        /// Each model gets its own list of page-size choices. The paging and display options have
        /// getters only, so a subclass can change them only by overriding the virtual ones.
        /// </summary>
        private List<int> _pageList = new List<int>() { 10, 20, 30, 40, 50 };
        public virtual bool singleSelect { get { return _singleSelect; } }
        public virtual bool striped { get { return _striped; } }
        public virtual bool fitColumns { get { return _fitColumns; } }
        public virtual bool rownumbers { get { return _rownumbers; } }
        public virtual bool pagination { get { return _pagination; } }
        public int pageNumber { get { return _pageNumber; } }
        public List<int> pageList { get { return _pageList; } }
        public virtual int pageSize { get { return _pageSize; } }
        public virtual string idField { get; set; }
        public virtual string Prompt { get; set; }
        private IList<BaseSelectViewColumn> _columns = new List<BaseSelectViewColumn>();
        /// <summary>
        /// Each read returns a new outer list holding the same inner _columns list, so edits to the
        /// inner list change the model's columns.
        /// </summary>
        public IList<IList<BaseSelectViewColumn>> columns
        {
            get
            {
                var list = new List<IList<BaseSelectViewColumn>>();
                list.Add(_columns);
                return list;
            }
        }
        /// <summary>
        /// Does nothing in the base class, so a plain BaseSelectViewModel serializes with no
        /// columns.
        /// </summary>
        public virtual void GetColumns(IList<BaseSelectViewColumn> columns)
        {
        }
        public override string ToString()
        {
            // Clearing first keeps repeated ToString calls from adding the columns twice.
            _columns.Clear();
            GetColumns(_columns);
            return Utility.ToJson(this);
        }
    }
    public class BranchSelectViewModel : BaseSelectViewModel
    {
        public override string idField { get { return "BranchNo"; } }
        public override string Prompt { get { return "门店编码，门店名称"; } }
        public override void GetColumns(IList<BaseSelectViewColumn> columns)
        {
            columns.Add(new BaseSelectViewColumn() { title = "门店编码", field = "BranchNo", width = 80 });
            columns.Add(new BaseSelectViewColumn() { title = "门店名称", field = "BranchName", width = 120 });
            // The code columns are marked hidden, so only the matching name columns show.
            columns.Add(new BaseSelectViewColumn() { title = "配送中心编码", field = "DcNo", width = 0,hidden = true });
            columns.Add(new BaseSelectViewColumn() { title = "配送中心", field = "DcName", width = 80 });
            columns.Add(new BaseSelectViewColumn() { title = "小分类编码", field = "SeriesTypeNo", width = 80,hidden = true });
            columns.Add(new BaseSelectViewColumn() { title = "小分类", field = "SeriesTypeName", width = 80 });
            columns.Add(new BaseSelectViewColumn() { title = "大分类编码", field = "SeriesNo", width = 0, hidden = true });
            columns.Add(new BaseSelectViewColumn() { title = "大分类", field = "SeriesName", width = 80 });
        }
    }
}
