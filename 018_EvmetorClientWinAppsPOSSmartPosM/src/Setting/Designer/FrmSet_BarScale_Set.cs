/*
 * Splits a barcode printed by a label scale, typed or scanned into a text box, by fixed character
 * positions into a prefix, an item number, an amount or weight and a check digit, and shows these
 * in labels and combo boxes. On Load, InitFace clears the combo sources and then loads the stored
 * barcode and weight-code flag from the owning form's proxy. Assigning that text fires
 * txtFreshNo_TextChanged, which does all the parsing. Save writes the text and chosen options back
 * as system parameters, picking the amount or weight keys by the checkbox.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    public partial class FrmSet_BarScale_Set : UserControl
    {
        /// <summary>
        /// Owning form; its BarScaleProxy supplies the initial barcode and flag, so it must be
        /// non-null by the time Load fires.
        /// </summary>
        FrmSet_BarScale frmBarScale;
        public FrmSet_BarScale_Set(FrmSet_BarScale _frmBarScale)
        {
            InitializeComponent();

            frmBarScale = _frmBarScale;
        }

        #region -- Events --

        private void frm_load(object sender, EventArgs e)
        {
            InitFace();
        }

        private void txtFreshNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                string _str = txtFreshNo.Text;
                // The labels are cleared first so that parts from a longer previous input don't
                // remain when a Substring below throws.
                lblFreshNo.Text = "";
                lblItemNo.Text = "";
                lblValiad.Text = "";
                this.cboFreshAmtValues(_str);
                // Each Substring throws once the text is too short, and the empty catch ends the
                // handler there, so a label keeps the longest piece that fit. For "20123",
                // lblFreshNo is "20" and lblItemNo is "123", and no later step runs.
                lblFreshNo.Text = _str.Substring(0, 1);
                lblFreshNo.Text = _str.Substring(0, 2);
                lblItemNo.Text = _str.Substring(2, 1);
                lblItemNo.Text = _str.Substring(2, 2);
                lblItemNo.Text = _str.Substring(2, 3);
                lblItemNo.Text = _str.Substring(2, 4);
                lblItemNo.Text = _str.Substring(2, 5);
                // Under 14 characters the code is treated as amount-only, with the check digit at
                // index 12. From 14 up, a weight field starts at index 12 and the check digit sits
                // at index 17, which needs the full 18 characters that MaxLength allows.
                if (_str.Length < 14)
                {
                    label76.Visible = false;
                    cboWeight.Visible = false;
                    label75.Visible = true;
                    lblValiad.Visible = true;
                    label75.Location = label76.Location;
                    lblValiad.Location = cboWeight.Location;
                    lblValiad.Text = _str.Substring(12, 1);
                    
                }
                else
                {
                    label76.Visible = true;
                    cboWeight.Visible = true;
                    label75.Visible = true;
                    lblValiad.Visible = true;
                    label75.Location = new Point(659, 21);
                    lblValiad.Location = new Point(732,21);
                    this.cboWeightValues(_str);
                    lblValiad.Text = "";
                    lblValiad.Text = _str.Substring(17, 1);

                }
            }
            catch { }
        }

        #endregion


        #region -- Methods --

        public void InitFace()
        {
            InitData();
            // InitData runs first so the combo sources are cleared before setting the text runs
            // the parser again.
            InitializeData();
        }

        private void InitData()
        {
            cboFreshAmt.comboBox.DataSource = null;
            cboWeight.comboBox.DataSource = null;
        }

        private void InitializeData()
        {
            txtFreshNo.Text = frmBarScale.BarScaleProxy.BarCode;
            chkWeightCode.Checked = frmBarScale.BarScaleProxy.IsWeightCode;
        }

        /// <summary>
        /// 保存操作
        /// </summary>
        private void Save()
        {
            SystemParmProxy.SetValue("pos_plu_Barcode", this.txtFreshNo.Text.Trim(), -1);
            string str = lblFreshNo.Text;
            SystemParmProxy.SetValue("pos_plu_freshno", str, -1);
            // Only one of the amount or weight decimal settings is saved, chosen by the checkbox,
            // along with the matching format flag "N" or "Y".
            if (chkWeightCode.Checked == false)
            {
                SystemParmProxy.SetValue("pos_plu_freshamt", cboFreshAmt.comboBox.Text, -1);
                SystemParmProxy.SetValue("pos_plu_id_format", "N", -1);
            }

            if (chkWeightCode.Checked == true)
            {
                SystemParmProxy.SetValue("pos_plu_freshqty", cboWeight.comboBox.Text, -1);
                SystemParmProxy.SetValue("pos_plu_id_format", "Y", -1);
            }
        }

        private void cboFreshAmtValues(string _str)
        {
            // Stays empty if the text has fewer than 8 characters, which leaves the combo with no
            // choices.
            string _weight = "";
            try
            {
                _weight = _str.Substring(7, 1);
                _weight = _str.Substring(7, 2);
                _weight = _str.Substring(7, 3);
                _weight = _str.Substring(7, 4);
                _weight = _str.Substring(7, 5);
            }
            catch (Exception) { }
            finally
            {
                // Builds every decimal-point placement of up to five digits read from index 7. For
                // example, "01234" gives "01234", "0.1234", "01.234", "012.34" and "0123.4", and
                // the combo text is set to the digits without a point.
                string[] valStr = new string[_weight.Length];
                for (var i = 0; i < _weight.Length; i++)
                {
                    if (i == 0)
                    {
                        valStr[i] = _weight;
                    }
                    else
                    {
                        valStr[i] = _weight.Insert(i, ".");
                    }
                }
                cboFreshAmt.comboBox.DataSource = valStr;
                cboFreshAmt.comboBox.Text = _weight;
            }
        }

        private void cboWeightValues(string _str)
        {
            // Uses the same placement scheme as cboFreshAmtValues, but reads up to five digits
            // from index 12 for the weight.
            string _weight = "";
            try
            {
                _weight = _str.Substring(12, 1);
                _weight = _str.Substring(12, 2);
                _weight = _str.Substring(12, 3);
                _weight = _str.Substring(12, 4);
                _weight = _str.Substring(12, 5);
            }
            catch (Exception) { }
            finally
            {
                string[] valStr = new string[_weight.Length];
                for (var i = 0; i < _weight.Length; i++)
                {
                    if (i == 0)
                    {
                        valStr[i] = _weight;
                    }
                    else
                    {
                        valStr[i] = _weight.Insert(i, ".");
                    }
                }
                cboWeight.comboBox.DataSource = valStr;
                cboWeight.comboBox.Text = _weight;
            }
        }
        #endregion
    }
}
