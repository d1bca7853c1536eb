/*
 * Builds a setAlarm request whose operation is fixed to "setAlarm" and can only be read. Its ip
 * comes from Common.serverIP at read time, and the caller sets number and cmd.
 */
namespace PortalDemo
{
    public class SetAlarmMsg
    {
        private string m_operation = "setAlarm";
        public string operation
        {
            get { return m_operation; }
        }
        private string m_ip = "";
        public string ip
        {
            get { return Common.serverIP; }
        }
        private string m_number = "";
        public string number
        {
            get { return m_number; }
            set { m_number = value; }
        }
        private string m_cmd = "";
        public string cmd
        {
            get { return m_cmd; }
            set { m_cmd = value; }
        }
    }
}
