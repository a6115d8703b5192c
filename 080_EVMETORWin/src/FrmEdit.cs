/*
 * Extends FrmBase with a modified flag, a validity flag and string-keyed ErrorProvider objects.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using EVMETOR.Core;

namespace EVMETOR.Win
{
    public class FrmEdit : FrmBase
    {
        public bool HasModified { get; internal set; }
        public bool IsValid { get; protected set; }
        public IDictionary<string, System.Windows.Forms.ErrorProvider> Errors { get; protected set; }

        public FrmEdit()
        {
            // Starts empty, so entries can be added without a null check.
            this.Errors = new Dictionary<string, ErrorProvider>();
        }

    }
}
