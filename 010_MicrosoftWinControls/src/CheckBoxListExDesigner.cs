/*
 * Design-time designer for a container control; after the base designer has filtered the property
 * list, it removes the "Items" entry, so designers do not show or edit it.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using Microsoft.WinControls.CheckedSet;

namespace Microsoft.WinControls
{
    public class CheckBoxListExDesigner : ParentControlDesigner
    {
        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);
            properties.Remove("Items");
        }
    }
}
