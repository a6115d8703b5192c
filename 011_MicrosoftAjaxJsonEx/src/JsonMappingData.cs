/*
 * Holds three strings, SourcePath, TargetPath and Fields, each a plain get/set property over its
 * own private field with no checks, so any may be null or empty.
 */
using System;

namespace Microsoft.AjaxJsonEx {
    public class JsonMappingData {
        private String _sourcePath;

        public String SourcePath {
            get { return _sourcePath; }
            set { _sourcePath = value; }
        }

        private String _targetPath;

        public String TargetPath {
            get { return _targetPath; }
            set { _targetPath = value; }
        }

        /// <summary>
        /// Fields is kept as one string; this class does not split or parse it.
        /// </summary>
        private String _fields;

        public String Fields {
            get { return _fields; }
            set { _fields = value; }
        }

    }
}
