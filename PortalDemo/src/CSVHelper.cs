using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace PortalDemo
{
    /// <summary>
    /// CSV导出
    /// </summary>
    public static class CSVHelper
    {
        /// <summary>
        /// 表头和各行写到程序目录下的Tags_yyyyMMddHHmmss.csv，成功返回true
        /// </summary>
        public static bool ExportToCsv(DataTable dt)
        {
            List<string> lines = new List<string>();
            List<string> cells = new List<string>();
            foreach (DataColumn col in dt.Columns) cells.Add(col.ColumnName);
            lines.Add(string.Join(",", cells));
            foreach (DataRow dr in dt.Rows)
            {
                cells.Clear();
                foreach (object value in dr.ItemArray) cells.Add(value.ToString());
                lines.Add(string.Join(",", cells));
            }
            try
            {
                string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tags_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv");
                File.WriteAllLines(fileName, lines, Encoding.UTF8);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
