/*
 * Carries the settings for presenting a selectable tree: title and footer text, selection and
 * expansion options, removal-related names and values, property names for node text, value,
 * parent, prefix and tail, a text pattern, root text and value, icon and line display, checking
 * options and an empty prompt. It only stores values: every property reads or writes its private
 * field with no checks or conversion, so the meaning of each string comes from the code that reads
 * it. Serializable marks it for binary serialization, which writes the private fields by name.
 */
namespace Microsoft.WinControls.Default.SelectControl.Config
{
    using System;

    /// <summary>
    /// Binary serialization records fields by name, so renaming or removing a field breaks reading
    /// data written before the change.
    /// </summary>
    [Serializable]
    public class SelectTreePresentConfigData
    {
        private string m_title;
        private string m_footer;
        /// <summary>
        /// SelectMode, SelectRange and ExpandMode are free strings; nothing here limits them to a
        /// fixed set of values.
        /// </summary>
        private string m_selectMode;
        private string m_selectRange;
        /// <summary>
        /// Booleans start false here except IsShowIcon, IsShowLine and IsAutoCheckChildNodes, which
        /// start true.
        /// </summary>
        private bool m_isOnlyCanSelectOnSameParent=false;
        private string m_expandMode;
        /// <summary>
        /// Kept as a string, separate from the int ManageFormDefaultCurrentId further down.
        /// </summary>
        private string m_defaultCurrentValue;
        private bool m_isExpandCurrentNode=false;
        private bool m_isTransferCurrentNodeToParent=false;
        private string m_removeTypePropertyName;
        /// <summary>
        /// A single string despite the plural name; this class does no splitting.
        /// </summary>
        private string m_removeTypeValues;
        private string m_removeValue;

        /// <summary>
        /// Every property-name string starts null until set.
        /// </summary>
        private string m_textPropertyName;
        private string m_valuePropertyName;
        private string m_parentPropertyName;
        /// <summary>
        /// Default pattern with three brace tokens; this class only stores it and substitutes
        /// nothing, and a null or empty value is accepted as is.
        /// </summary>
        private string m_format="{prefix-substring}({tail}) {text}";

        private string m_tailPropertyName;

        private string m_prefixPropertyName;
 
        /// <summary>
        /// Root text and value start null, spelled out here, the same as the other string fields.
        /// </summary>
        private string m_rootText=null;
        private string m_rootValue=null;
 
        private bool m_isShowIcon = true;
        private bool m_isShowLine = true;
 
        /// <summary>
        /// The three icon strings start null.
        /// </summary>
        private string m_iconExpanded;
        private string m_iconCollapsed;
        private string m_iconExpression;
 
        private bool m_isAutoCheckChildNodes=true;
        private bool m_isAutoCheckPath=false;
        private bool m_isOnlyRemoveChild=false;
 
        /// <summary>
        /// Starts false and is only stored here.
        /// </summary>
        private bool m_isChangedCurrentNodeWhenEcNode=false;
 
        /// <summary>
        /// Null until set; no default prompt is supplied.
        /// </summary>
        private string m_emptyPrompt;
        /// <summary>
        /// Starts at 0, the int default.
        /// </summary>
        private int m_manageFormDefaultCurrentId;


        public SelectTreePresentConfigData()
        {

        }


        public string Title
        {
            get
            {
                return this.m_title;
            }
            set
            {
                this.m_title = value;
            }
        }
        public string Footer
        {
            get
            {
                return this.m_footer;
            }
            set
            {
                this.m_footer = value;
            }
        }

        /// <summary>
        /// The setter stores any string, null included.
        /// </summary>
        public string SelectMode
        {
            get
            {
                return this.m_selectMode;
            }
            set
            {
                this.m_selectMode = value;
            }
        }
        public string SelectRange
        {
            get
            {
                return this.m_selectRange;
            }
            set
            {
                this.m_selectRange = value;
            }
        }
        public bool IsOnlyCanSelectOnSameParent
        {
            get
            {
                return this.m_isOnlyCanSelectOnSameParent;
            }
            set
            {
                this.m_isOnlyCanSelectOnSameParent = value;
            }
        }
        public string ExpandMode
        {
            get
            {
                return this.m_expandMode;
            }
            set
            {
                this.m_expandMode = value;
            }
        }
        /// <summary>
        /// May be null; no check ties it to an existing node value.
        /// </summary>
        public string DefaultCurrentValue
        {
            get
            {
                return this.m_defaultCurrentValue;
            }
            set
            {
                this.m_defaultCurrentValue = value;
            }
        }

        public bool IsExpandCurrentNode
        {
            get
            {
                return this.m_isExpandCurrentNode;
            }
            set
            {
                this.m_isExpandCurrentNode = value;
            }
        }
        public bool IsTransferCurrentNodeToParent
        {
            get
            {
                return this.m_isTransferCurrentNodeToParent;
            }
            set
            {
                this.m_isTransferCurrentNodeToParent = value;
            }
        }

        /// <summary>
        /// The three removal settings are independent strings and start null; this class does not
        /// check them against one another.
        /// </summary>
        public string RemoveTypePropertyName
        {
            get
            {
                return this.m_removeTypePropertyName;
            }
            set
            {
                this.m_removeTypePropertyName = value;
            }
        }
        public string RemoveTypeValues
        {
            get
            {
                return this.m_removeTypeValues;
            }
            set
            {
                this.m_removeTypeValues = value;
            }
        }
        public string RemoveValue
        {
            get
            {
                return this.m_removeValue;
            }
            set
            {
                this.m_removeValue = value;
            }
        }

        #region Node
        public string TextPropertyName
        {
            get
            {
                return this.m_textPropertyName;
            }
            set
            {
                this.m_textPropertyName = value;
            }
        }
        public string ValuePropertyName
        {
            get
            {
                return this.m_valuePropertyName;
            }
            set
            {
                this.m_valuePropertyName = value;
            }
        }
        public string ParentPropertyName 
        {
            get
            {
                return this.m_parentPropertyName;
            }
            set
            {
                this.m_parentPropertyName = value;
            }
        }
        /// <summary>
        /// Reading after construction returns the default pattern, not null, unlike the other
        /// strings.
        /// </summary>
        public string Format
        {
            get
            {
                return this.m_format;
            }
            set
            {
                this.m_format = value;
            }
        }
        public string PrefixPropertyName
        {
            get
            {
                return this.m_prefixPropertyName;
            }
            set
            {
                this.m_prefixPropertyName = value;
            }
        }
        public string TailPropertyName
        {
            get
            {
                return this.m_tailPropertyName;
            }
            set
            {
                this.m_tailPropertyName = value;
            }
        }
         /// <summary>
         /// Any string is accepted, null included.
         /// </summary>
         public string RootText
        {
            get
            {
                return this.m_rootText;
            }
            set
            {
                this.m_rootText = value;
            }
        }
        public string RootValue
        {
            get
            {
                return this.m_rootValue;
            }
            set
            {
                this.m_rootValue = value;
            }
        }

       

        #endregion

        #region Style
        /// <summary>
        /// IsShowIcon and IsShowLine both start true, so a fresh instance has both on.
        /// </summary>
        public bool IsShowIcon
        {
            get
            {
                return this.m_isShowIcon;
            }
            set
            {
                this.m_isShowIcon = value;
            }
        }
        public bool IsShowLine
        {
            get
            {
                return this.m_isShowLine;
            }
            set
            {
                this.m_isShowLine = value;
            }
        }
        /// <summary>
        /// The three icon settings are stored as plain strings with no lookup here.
        /// </summary>
        public string IconExpanded
        {
            get
            {
                return this.m_iconExpanded;
            }
            set
            {
                this.m_iconExpanded = value;
            }
        }
        public string IconCollapsed
        {
            get
            {
                return this.m_iconCollapsed;
            }
            set
            {
                this.m_iconCollapsed = value;
            }
        }
        public string IconExpression
        {
            get
            {
                return this.m_iconExpression;
            }
            set
            {
                this.m_iconExpression = value;
            }
        }

        #endregion
 
        #region NodeOptionStyle
        /// <summary>
        /// The only option in this region that starts true; IsAutoCheckPath and IsOnlyRemoveChild
        /// start false.
        /// </summary>
        public bool IsAutoCheckChildNodes
        {
            get
            {
                return this.m_isAutoCheckChildNodes;
            }
            set
            {
                this.m_isAutoCheckChildNodes = value;
            }
        }
        public bool IsAutoCheckPath
        {
            get
            {
                return this.m_isAutoCheckPath;
            }
            set
            {
                this.m_isAutoCheckPath = value;
            }
        }
        public bool IsOnlyRemoveChild
        {
            get
            {
                return this.m_isOnlyRemoveChild;
            }
            set
            {
                this.m_isOnlyRemoveChild = value;
            }
        }
        #endregion

        #region ExKeyDown
      
 
        /// <summary>
        /// Name kept as it stands; the flag starts false.
        /// </summary>
        public bool IsChangedCurrentNodeWhenEcNode
        {
            get
            {
                return this.m_isChangedCurrentNodeWhenEcNode;
            }
            set
            {
                this.m_isChangedCurrentNodeWhenEcNode = value;
            }
        }

        #endregion

        /// <summary>
        /// May be null or empty; no check is made here.
        /// </summary>
        public string EmptyPrompt
        {
            get
            {
                return this.m_emptyPrompt;
            }
            set
            {
                this.m_emptyPrompt = value;
            }
        }

        /// <summary>
        /// An int, unlike the string DefaultCurrentValue, so it cannot be null; 0 is its starting
        /// value.
        /// </summary>
        public int ManageFormDefaultCurrentId
        {
            get
            {
                return this.m_manageFormDefaultCurrentId;
            }
            set
            {
                this.m_manageFormDefaultCurrentId = value;
            }
        }

    }
}
