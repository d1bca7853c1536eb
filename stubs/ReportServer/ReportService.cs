// 替身：代替标签上报Web服务（PortalDemo的Common.httpurl，DemoConfig.xml的HttpUrl），那是外部系统，这里没有。
// 读出发来的JSON（cmd、epcs），应答success为"true"，每个EPC一条TagInfo，state取自用户给的状态文件
// （每行"EPC 状态"），不在文件中的EPC为"0"；每个请求打印出来。
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;

namespace ReportServer
{
    #region 报文（字段名与程序的JSON相同）
    /// <summary>
    /// 上报请求的EPC列表（进出方向cmd只随请求打印）
    /// </summary>
    [DataContract]
    public class ReportRequest
    {
        [DataMember]
        public List<string> epcs;
    }

    /// <summary>
    /// 应答：success和每个EPC的状态
    /// </summary>
    [DataContract]
    public class ReportReply
    {
        [DataMember]
        public string success;
        [DataMember]
        public List<TagState> epcs = new List<TagState>();
    }

    [DataContract]
    public class TagState
    {
        [DataMember]
        public string epc;
        [DataMember]
        public string state;
    }
    #endregion

    /// <summary>
    /// 标签上报服务：监听http://127.0.0.1:port/，按状态文件应答每个上报
    /// </summary>
    public class ReportService
    {
        HttpListener listener;
        Dictionary<string, string> states = new Dictionary<string, string>();
        /// <summary>
        /// 最后收到的请求体
        /// </summary>
        public string LastRequest;

        /// <summary>
        /// statesFile为null时所有EPC的状态都是"0"
        /// </summary>
        public void Start(int port, string statesFile)
        {
            if (statesFile != null)
            {
                foreach (string line in File.ReadAllLines(statesFile))
                {
                    // 最后一项是状态，前面是EPC（可按字分开写）
                    string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length < 2) continue;
                    states[Key(string.Join("", parts, 0, parts.Length - 1))] = parts[parts.Length - 1];
                }
            }
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        //EPC不分空格和大小写
        private static string Key(string epc)
        {
            return epc.Replace(" ", "").ToUpper();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch
                {//已停止
                    return;
                }
                try
                {
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    LastRequest = body;
                    Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " " + body);
                    ReportRequest req = (ReportRequest)new DataContractJsonSerializer(typeof(ReportRequest)).ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(body)));
                    ReportReply rsp = new ReportReply();
                    rsp.success = "true";
                    foreach (string epc in req.epcs)
                    {
                        TagState tag = new TagState();
                        tag.epc = epc;
                        if (!states.TryGetValue(Key(epc), out tag.state)) tag.state = "0";
                        rsp.epcs.Add(tag);
                    }
                    MemoryStream ms = new MemoryStream();
                    new DataContractJsonSerializer(typeof(ReportReply)).WriteObject(ms, rsp);
                    byte[] data = ms.ToArray();
                    Console.WriteLine("  -> " + Encoding.UTF8.GetString(data));
                    ctx.Response.ContentType = "application/json;charset=utf-8";
                    ctx.Response.ContentLength64 = data.Length;
                    ctx.Response.OutputStream.Write(data, 0, data.Length);
                }
                catch (Exception ex)
                {//读不出的请求答400
                    Console.WriteLine("  -> 400 " + ex.Message);
                    ctx.Response.StatusCode = 400;
                }
                ctx.Response.Close();
            }
        }
    }
}
