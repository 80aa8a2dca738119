// Stand-in for the outside web servers the program calls; one HTTP server on 127.0.0.1:<port>
// (first argument, default 18080) serves them all:
//   GET  /online/check.aspx                 the online check at start-up (FrmRefresh.GetHttpInfo)
//   /WebService/GetDogNum.asmx (?WSDL, POST) the pricing-software dongle check GetDogNum_Exist;
//                                           a licence check stand-in, so it always answers false
//   /WebService/Service.asmx (?WSDL, POST)   the company-info service GetQyAllInfo: the records of
//                                           data/qyinfo/<operator number>.xml
//   /member/login.aspx, /member/upload.aspx  the upload site: log in, then upload a tender file
//                                           into data/uploads/
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace ZBServers
{
    internal static class Program
    {
        private const string Tns = "http://tempuri.org/";
        private static string dataDir;

        private static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18080;
            dataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("ZBServers listening on http://127.0.0.1:" + port + "/");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try
                {
                    Handle(ctx);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ctx.Request.Url + ": " + ex.Message);
                    try
                    {
                        Send(ctx, 500, "text/plain", ex.Message);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private static void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath.ToLowerInvariant();
            bool wsdl = ctx.Request.Url.Query.ToLowerInvariant() == "?wsdl";
            Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery);
            if (path == "/online/check.aspx")
            {
                Send(ctx, 200, "text/plain; charset=utf-8", "OK " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else if (path == "/webservice/getdognum.asmx" && wsdl)
            {
                Send(ctx, 200, "text/xml; charset=utf-8", Wsdl("GetDogNum", "GetDogNum_Exist", new string[] { "supplyCode", "dogNum", "sign" }, "s:boolean"));
            }
            else if (path == "/webservice/getdognum.asmx" && ctx.Request.HttpMethod == "POST")
            {
                ReadSoapCall(ctx, "GetDogNum_Exist");
                // A licence check stand-in: it never confirms a licence.
                Send(ctx, 200, "text/xml; charset=utf-8", SoapResult("GetDogNum_Exist", "false"));
            }
            else if (path == "/webservice/service.asmx" && wsdl)
            {
                Send(ctx, 200, "text/xml; charset=utf-8", Wsdl("Service", "GetQyAllInfo", new string[] { "password", "softName", "opNo", "reserve" }, "s:string"));
            }
            else if (path == "/webservice/service.asmx" && ctx.Request.HttpMethod == "POST")
            {
                GetQyAllInfo(ctx, ReadSoapCall(ctx, "GetQyAllInfo"));
            }
            else if (path == "/member/login.aspx")
            {
                Login(ctx);
            }
            else if (path == "/member/upload.aspx" && ctx.Request.HttpMethod == "POST")
            {
                Upload(ctx);
            }
            else
            {
                Send(ctx, 404, "text/plain", "not found");
            }
        }

        /// <summary>
        /// The operator's records; the password is MD5(prefix + opNo + suffix) in upper-case hex, with
        /// prefix/suffix from the environment (QYINFO_SALT_PREFIX/SUFFIX, default as in the client).
        /// </summary>
        private static void GetQyAllInfo(HttpListenerContext ctx, Dictionary<string, string> p)
        {
            string opNo = Get(p, "opNo");
            string prefix = Environment.GetEnvironmentVariable("QYINFO_SALT_PREFIX") ?? "SALT_PREFIX";
            string suffix = Environment.GetEnvironmentVariable("QYINFO_SALT_SUFFIX") ?? "SALT_SUFFIX";
            if (opNo == "" || Get(p, "password") != Md5Hex(prefix + opNo + suffix))
            {
                SendFault(ctx, "操作员编号或口令不正确");
                return;
            }
            string file = Path.Combine(dataDir, "qyinfo", opNo + ".xml");
            string xml = "<QyAllInfo />";
            if (File.Exists(file))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                xml = doc.DocumentElement.OuterXml;
            }
            Send(ctx, 200, "text/xml; charset=utf-8", SoapResult("GetQyAllInfo", xml));
        }

        private static void Login(HttpListenerContext ctx)
        {
            if (ctx.Request.HttpMethod == "POST")
            {
                Dictionary<string, string> form = ReadForm(ctx);
                string user = Get(form, "user");
                if (user != "" && Get(form, "password") != "")
                {
                    Send(ctx, 200, "text/html; charset=utf-8", Page("上传招标文件",
                        "<p>" + WebUtility.HtmlEncode(user) + "，请选择要上传的招标文件：</p>" +
                        "<form method='post' action='upload.aspx' enctype='multipart/form-data'>" +
                        "<input type='hidden' name='user' value='" + WebUtility.HtmlEncode(user) + "'/>" +
                        "<input type='file' name='file'/> <input type='submit' value='上传'/></form>"));
                    return;
                }
            }
            Send(ctx, 200, "text/html; charset=utf-8", Page("会员登录",
                "<form method='post' action='login.aspx'>用户名 <input name='user'/><br/>密码 <input name='password' type='password'/><br/>" +
                "<input type='submit' value='登录'/></form>"));
        }

        private static void Upload(HttpListenerContext ctx)
        {
            string type = ctx.Request.ContentType ?? "";
            int b = type.IndexOf("boundary=");
            if (b < 0)
            {
                Send(ctx, 400, "text/plain", "multipart/form-data expected");
                return;
            }
            byte[] body;
            using (MemoryStream ms = new MemoryStream())
            {
                ctx.Request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            // Multipart parts are found by their boundary; headers are read as UTF-8.
            byte[] boundary = Encoding.ASCII.GetBytes("--" + type.Substring(b + 9).Trim('"'));
            int pos = IndexOf(body, boundary, 0);
            List<string> saved = new List<string>();
            while (pos >= 0)
            {
                int start = pos + boundary.Length + 2;
                int next = IndexOf(body, boundary, start);
                if (next < 0)
                {
                    break;
                }
                int headerEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                string headers = Encoding.UTF8.GetString(body, start, headerEnd - start);
                int f = headers.IndexOf("filename=\"");
                if (f >= 0)
                {
                    string name = Path.GetFileName(headers.Substring(f + 10, headers.IndexOf('"', f + 10) - f - 10).Replace('\\', '/'));
                    if (name != "")
                    {
                        string dir = Path.Combine(dataDir, "uploads");
                        Directory.CreateDirectory(dir);
                        using (FileStream fs = File.Create(Path.Combine(dir, name)))
                        {
                            fs.Write(body, headerEnd + 4, next - 2 - headerEnd - 4);
                        }
                        saved.Add(name);
                    }
                }
                pos = next;
            }
            Send(ctx, 200, "text/html; charset=utf-8", Page("上传结果",
                saved.Count > 0 ? "<p>上传成功：" + WebUtility.HtmlEncode(string.Join("，", saved)) + "</p>" : "<p>没有收到文件。</p>"));
        }

        private static Dictionary<string, string> ReadSoapCall(HttpListenerContext ctx, string method)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(ctx.Request.InputStream);
            Dictionary<string, string> p = new Dictionary<string, string>();
            XmlNodeList calls = doc.GetElementsByTagName(method, Tns);
            if (calls.Count == 0)
            {
                throw new InvalidOperationException("no " + method + " call in the request");
            }
            foreach (XmlNode n in calls[0].ChildNodes)
            {
                if (n.NodeType == XmlNodeType.Element)
                {
                    p[n.LocalName] = n.InnerText;
                }
            }
            return p;
        }

        private static string SoapResult(string method, string value)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                "<" + method + "Response xmlns=\"" + Tns + "\"><" + method + "Result>" + WebUtility.HtmlEncode(value) + "</" + method + "Result></" + method + "Response>" +
                "</soap:Body></soap:Envelope>";
        }

        private static void SendFault(HttpListenerContext ctx, string message)
        {
            Send(ctx, 500, "text/xml; charset=utf-8", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + WebUtility.HtmlEncode(message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>");
        }

        private static string Wsdl(string service, string method, string[] parameters, string resultType)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            sb.Append("<wsdl:definitions xmlns:wsdl=\"http://schemas.xmlsoap.org/wsdl/\" xmlns:soap=\"http://schemas.xmlsoap.org/wsdl/soap/\" xmlns:s=\"http://www.w3.org/2001/XMLSchema\" xmlns:tns=\"" + Tns + "\" targetNamespace=\"" + Tns + "\">");
            sb.Append("<wsdl:types><s:schema elementFormDefault=\"qualified\" targetNamespace=\"" + Tns + "\">");
            sb.Append("<s:element name=\"" + method + "\"><s:complexType><s:sequence>");
            foreach (string p in parameters)
            {
                sb.Append("<s:element minOccurs=\"0\" maxOccurs=\"1\" name=\"" + p + "\" type=\"s:string\"/>");
            }
            sb.Append("</s:sequence></s:complexType></s:element>");
            sb.Append("<s:element name=\"" + method + "Response\"><s:complexType><s:sequence><s:element minOccurs=\"1\" maxOccurs=\"1\" name=\"" + method + "Result\" type=\"" + resultType + "\"/></s:sequence></s:complexType></s:element>");
            sb.Append("</s:schema></wsdl:types>");
            sb.Append("<wsdl:message name=\"" + method + "SoapIn\"><wsdl:part name=\"parameters\" element=\"tns:" + method + "\"/></wsdl:message>");
            sb.Append("<wsdl:message name=\"" + method + "SoapOut\"><wsdl:part name=\"parameters\" element=\"tns:" + method + "Response\"/></wsdl:message>");
            sb.Append("<wsdl:portType name=\"" + service + "Soap\"><wsdl:operation name=\"" + method + "\"><wsdl:input message=\"tns:" + method + "SoapIn\"/><wsdl:output message=\"tns:" + method + "SoapOut\"/></wsdl:operation></wsdl:portType>");
            sb.Append("<wsdl:binding name=\"" + service + "Soap\" type=\"tns:" + service + "Soap\"><soap:binding transport=\"http://schemas.xmlsoap.org/soap/http\"/>");
            sb.Append("<wsdl:operation name=\"" + method + "\"><soap:operation soapAction=\"" + Tns + method + "\" style=\"document\"/>");
            sb.Append("<wsdl:input><soap:body use=\"literal\"/></wsdl:input><wsdl:output><soap:body use=\"literal\"/></wsdl:output></wsdl:operation></wsdl:binding>");
            sb.Append("<wsdl:service name=\"" + service + "\"><wsdl:port name=\"" + service + "Soap\" binding=\"tns:" + service + "Soap\"><soap:address location=\"" + service + ".asmx\"/></wsdl:port></wsdl:service>");
            sb.Append("</wsdl:definitions>");
            return sb.ToString();
        }

        private static Dictionary<string, string> ReadForm(HttpListenerContext ctx)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            foreach (string pair in body.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                {
                    form[WebUtility.UrlDecode(pair.Substring(0, eq))] = WebUtility.UrlDecode(pair.Substring(eq + 1));
                }
            }
            return form;
        }

        private static string Get(Dictionary<string, string> d, string key)
        {
            string v;
            return d.TryGetValue(key, out v) ? v : "";
        }

        private static string Md5Hex(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte x in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    sb.Append(x.ToString("X2"));
                }
                return sb.ToString();
            }
        }

        private static int IndexOf(byte[] data, byte[] what, int from)
        {
            for (int i = from; i <= data.Length - what.Length; i++)
            {
                int j = 0;
                while (j < what.Length && data[i + j] == what[j])
                {
                    j++;
                }
                if (j == what.Length)
                {
                    return i;
                }
            }
            return -1;
        }

        private static string Page(string title, string body)
        {
            return "<!DOCTYPE html><html><head><meta charset='utf-8'><title>" + title + "</title></head><body><h2>" + title + "</h2>" + body + "</body></html>";
        }

        private static void Send(HttpListenerContext ctx, int status, string contentType, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.OutputStream.Close();
        }
    }
}
