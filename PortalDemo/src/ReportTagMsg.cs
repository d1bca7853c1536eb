/*
 * Defines the message shapes for reporting tags. ReportTagMsg carries a list of EPC strings and a
 * cmd set by the caller, plus an operation that can only be read and an ip. ReportTagRspMsg
 * carries a success string and a list of TagInfo entries, which hold epc, title, keyword and
 * state, all as strings.
 */
using System.Collections.Generic;

namespace PortalDemo
{
    public class ReportTagMsg
    {
        private string m_operation="";
        public string operation
        {
            get { return m_operation; }
        }
        private string m_ip="";
        /// <summary>
        /// The getter returns Common.serverIP as it stands at the moment it is read, so the value
        /// follows any later change to that setting.
        /// </summary>
        public string ip
        {
            get { return Common.serverIP; }
        }
        List<string> m_epcs = new List<string>();
        public List<string> epcs
        {
            get { return m_epcs; }
            set { m_epcs = value; }
        }
        private string m_cmd="";
        public string cmd
        {
            get { return m_cmd; }
            set { m_cmd = value; }
        }
    }

    public class ReportTagRspMsg
    {
        private string m_success = "";
        public string success
        {
            get { return m_success; }
            set { m_success = value; }
        }

        /// <summary>
        /// Starts as an empty list rather than null, so callers can add entries or iterate without
        /// a null check until someone assigns null through the setter.
        /// </summary>
        List<TagInfo> m_epcs = new List<TagInfo>();
        public List<TagInfo> epcs
        {
            get { return m_epcs; }
            set { m_epcs = value; }
        }

    }

    public class TagInfo
    {
        string m_epc;

        public string epc
        {
            get { return m_epc; }
            set { m_epc = value; }
        }
        string m_title;

        public string title
        {
            get { return m_title; }
            set { m_title = value; }
        }
        string m_keyword;

        public string keyword
        {
            get { return m_keyword; }
            set { m_keyword = value; }
        }
        string m_state;

        public string state
        {
            get { return m_state; }
            set { m_state = value; }
        }
    }


}
