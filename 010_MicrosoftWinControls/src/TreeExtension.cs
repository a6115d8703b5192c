 /*
  * Stores a node's OptionStyle as its enum name in StateImageKey and reads it back, giving
  * DefaultCheckBox when the key is empty.
  */
 namespace Microsoft.WinControls
{
    using System;
    using System.Windows.Forms;

    using Microsoft.WinControls.Common;
 
    public static class TreeExtension
    {
        public static void SetOptionStyle(this TreeNode _node, OptionStyle _optionStyle)
        {
            _node.StateImageKey =  _optionStyle.ToString();
        }
        public static OptionStyle GetOptionStyle(this TreeNode _node)
        {
            OptionStyle s =OptionStyle.DefaultCheckBox;
            if (!string.IsNullOrEmpty(_node.StateImageKey))
            {
                // Enum.Parse is case-sensitive and throws ArgumentException for a key that is not
                // an OptionStyle name.
                s = (OptionStyle)Enum.Parse(typeof(OptionStyle), _node.StateImageKey);
            }
            return s;
        }
    }
}
