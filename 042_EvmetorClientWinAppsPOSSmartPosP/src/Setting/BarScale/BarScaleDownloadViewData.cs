/*
 * A row in a list of scales to download to. It holds a check box state, an optional number, the
 * scale's number, name, address, port and description, and further scale settings as text. Every
 * text getter returns an empty string when its field is null, so a row can be shown or written out
 * without null checks. No stays nullable and Checked defaults to false.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.BarScale
{
    public class BarScaleDownloadViewData
    {
        private bool _checked;
        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; }
        }
        /// <summary>
        /// No is a nullable int, so an unset number reads as null rather than zero, while the text
        /// fields read as empty.
        /// </summary>
        private Nullable<int> no;
        public Nullable<int> No
        {
            get { return no; }
            set { no = value; }
        }
        private string scalesNo;
        public string ScalesNo
        {
            // Setters keep null as given and only reads map it to an empty string, so ScalesNo ==
            // "" is true for both an unset and an empty value.
            get { return scalesNo ?? ""; }
            set { scalesNo = value; }
        }
        private string scalesName;
        public string ScalesName
        {
            get { return scalesName ?? ""; }
            set { scalesName = value; }
        }
        private string scalesIp;
        public string ScalesIp
        {
            get { return scalesIp ?? ""; }
            set { scalesIp = value; }
        }
        /// <summary>
        /// The port is kept as a string and never parsed here, so an invalid port only shows up
        /// where callers convert it.
        /// </summary>
        private string scalesPort;
        public string ScalesPort
        {
            get { return scalesPort ?? ""; }
            set { scalesPort = value; }
        }
        private string scalesDescription;
        public string ScalesDescription
        {
            get { return scalesDescription ?? ""; }
            set { scalesDescription = value; }
        }
        private string _type_id;
        public string type_id
        {
            get { return _type_id ?? ""; }
            set { _type_id = value; }
        }
        private string _tag;
        public string tag
        {
            get { return _tag ?? ""; }
            set { _tag = value; }
        }
        private string _as_rxport;
        public string as_rxport
        {
            get { return _as_rxport ?? ""; }
            set { _as_rxport = value; }
        }
        private string _as_model;
        public string as_model
        {
            get { return _as_model ?? ""; }
            set { _as_model = value; }
        }
        private string _as_display;
        public string as_display
        {
            get { return _as_display ?? ""; }
            set { _as_display = value; }
        }
        private string _as_sections;
        public string as_sections
        {
            get { return _as_sections ?? ""; }
            set { _as_sections = value; }
        }
        private string _as_group;
        public string as_group
        {
            get { return _as_group ?? ""; }
            set { _as_group = value; }
        }
        private string _as_logpath;
        public string as_logpath
        {
            get { return _as_logpath ?? ""; }
            set { _as_logpath = value; }
        }
        private string _as_isk;
        public string as_isk
        {
            get { return _as_isk ?? ""; }
            set { _as_isk = value; }
        }
    }
}
