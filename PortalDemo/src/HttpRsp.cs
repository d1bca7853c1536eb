/*
 * Holds a success string and a result string, each exposed through a plain get/set property over
 * its own field.
 */
namespace PortalDemo
{
    public class HttpRsp
    { 
        string m_success;

        public string success
        {
            get { return m_success; }
            set { m_success = value; }
        }

        string m_result;

        public string result
        {
            get { return m_result; }
            set { m_result = value; }
        }
    }
}
