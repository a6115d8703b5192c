/*
 * Serializable report template: a nullable ID and CreateDate, type, caption, content, memo and
 * creator strings, and master, detail and foot column lists, each paired with a matching Select
 * list. Head and foot font size and width, a font family and a print title are kept as strings.
 * TplColumn describes one column by its Text and Value, with its own font and alignment strings
 * and nullable IsSum and IsFoot ints.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.Sys {
    [Serializable]
    public class SysReportTempletModel : BaseViewModel {
        public virtual Int32? ID { get; set; }
        public virtual string Type { get; set; }
        public virtual string TypeName { get; set; }
        public virtual string Caption { get; set; }
        public virtual string Content { get; set; }
        public virtual string Memo { get; set; }
        public virtual string Creater { get; set; }
        public virtual DateTime? CreateDate { get; set; }
        /// <summary>
        /// All six column lists are null until assigned, because the class creates none of them.
        /// </summary>
        public virtual List<TplColumn> MasterColumns { get; set; }
        public virtual List<TplColumn> DetailColumns { get; set; }
        public virtual List<TplColumn> FootColumns { get; set; }
        public virtual List<TplColumn> MasterColumnsSelect { get; set; }
        public virtual List<TplColumn> DetailColumnsSelect { get; set; }
        public virtual List<TplColumn> FootColumnsSelect { get; set; }

        public virtual string HeadFontSize { get; set; }
        public virtual string HeadFontWidth { get; set; }

        public virtual string FootFontSize { get; set; }
        public virtual string FootFontWidth { get; set; }

        public virtual string FontFamily { get; set; }

        public string PrintTitle { get; set; }
    }

    public class TplColumn {
        public string Text { get; set; }
        public string Value { get; set; }
        public string FontSize { get; set; }
        public string FontWidth { get; set; }
        public string TextAlign { get; set; }
        /// <summary>
        /// Nullable, so an unset value stays null and can be told apart from 0; IsFoot works the
        /// same way.
        /// </summary>
        public int? IsSum { get; set; }

        public int? IsFoot { get; set; }

        public string Memo { get; set; }
    }
}
