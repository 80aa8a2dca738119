/*
 * Calls a SOAP operation without a generated proxy. It downloads the service's WSDL, reads the
 * request parameter names, the result element and the SOAPAction from it, then builds a SOAP 1.1
 * envelope and posts it. Request performs both HTTP exchanges over the same optional proxy, and
 * ReadCredential supplies that proxy's credentials. ToXmlText and FromXmlText convert values on
 * the way in and out. Any exception along the way, whether network, XML parsing or a cast, ends in
 * a null return from InvokeWebService.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace BelleTix
{
    /// <summary>
    /// 按WSDL动态调用Web服务（SOAP 1.1）
    /// </summary>
    public static class WebServiceHelper
    {
        /// <summary>
        /// These namespace URIs bind the prefixes used in the XPath queries over the WSDL and in
        /// the envelope written below.
        /// </summary>
        private const string WsdlNs = "http://schemas.xmlsoap.org/wsdl/";
        private const string SchemaNs = "http://www.w3.org/2001/XMLSchema";
        private const string SoapNs = "http://schemas.xmlsoap.org/wsdl/soap/";
        private const string EnvelopeNs = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>
        /// 调用url处Web服务的methodname方法，参数按WSDL中的顺序给出。
        /// 返回值按WSDL中的类型转换；服务不可达、出错或没有返回值时返回null。
        /// bUseProxy为真时经系统代理访问，代理的用户名、密码（、域）逐行写在credentialFile中。
        /// </summary>
        public static object InvokeWebService(string url, string methodname, object[] args, bool bUseProxy, string credentialFile)
        {
            try
            {
                IWebProxy proxy = null;
                if (bUseProxy)
                {
                    // Uses the system proxy, with credentials from the file or the default
                    // credentials when the file supplies none.
                    proxy = WebRequest.GetSystemWebProxy();
                    proxy.Credentials = ReadCredential(credentialFile);
                }
                XmlDocument wsdl = new XmlDocument();
                // No body is passed, so Request issues a plain GET for the WSDL.
                wsdl.LoadXml(Request(url + "?WSDL", null, null, proxy));
                XmlNamespaceManager nsm = new XmlNamespaceManager(wsdl.NameTable);
                nsm.AddNamespace("wsdl", WsdlNs);
                nsm.AddNamespace("s", SchemaNs);
                nsm.AddNamespace("soap", SoapNs);
                string tns = wsdl.DocumentElement.GetAttribute("targetNamespace");
                // Parameter order is the document order of the elements under the method's request
                // element, and args are matched to them by position. The descendant axis counts
                // nested elements too, not only direct children.
                XmlNodeList inParams = wsdl.SelectNodes("//s:schema/s:element[@name='" + methodname + "']//s:element", nsm);
                // Only the first element under the Response element is read, so a single return
                // value is expected.
                XmlElement result = (XmlElement)wsdl.SelectSingleNode("//s:schema/s:element[@name='" + methodname + "Response']//s:element", nsm);
                XmlElement operation = (XmlElement)wsdl.SelectSingleNode("//wsdl:binding/wsdl:operation[@name='" + methodname + "']/soap:operation", nsm);
                string soapAction = operation != null ? operation.GetAttribute("soapAction") : tns.TrimEnd('/') + "/" + methodname;

                StringBuilder body = new StringBuilder();
                XmlWriterSettings ws = new XmlWriterSettings();
                // Without this, writing to a StringBuilder would emit a utf-16 declaration that
                // contradicts the UTF-8 bytes actually sent.
                ws.OmitXmlDeclaration = true;
                using (XmlWriter w = XmlWriter.Create(body, ws))
                {
                    w.WriteStartElement("soap", "Envelope", EnvelopeNs);
                    w.WriteStartElement("soap", "Body", EnvelopeNs);
                    w.WriteStartElement(methodname, tns);
                    // The loop stops at the shorter of the two lists, and a null args array sends
                    // no parameters. For args {"a", null, 3} against x, y, z, only x=a and z=3 are
                    // written, because a null skips its element but still uses up its position.
                    for (int i = 0; i < inParams.Count && args != null && i < args.Length; i++)
                    {
                        if (args[i] == null)
                        {
                            continue;
                        }
                        w.WriteElementString(((XmlElement)inParams[i]).GetAttribute("name"), tns, ToXmlText(args[i]));
                    }
                    w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteEndElement();
                }

                XmlDocument reply = new XmlDocument();
                reply.LoadXml(Request(url, soapAction, body.ToString(), proxy));
                // The request is still sent when the WSDL declares no result; null is returned
                // only after the call.
                if (result == null)
                {
                    return null;
                }
                // The first element anywhere in the reply with the result's local name and the
                // target namespace is taken.
                XmlNodeList values = reply.GetElementsByTagName(result.GetAttribute("name"), tns);
                if (values.Count == 0)
                {
                    return null;
                }
                // The value is converted using the xsd type declared on the result element in the
                // WSDL.
                return FromXmlText(values[0].InnerText, result.GetAttribute("type"));
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string Request(string url, string soapAction, string body, IWebProxy proxy)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            // The 15-second timeout applies to each of the two requests separately.
            req.Timeout = 15000;
            if (proxy != null)
            {
                req.Proxy = proxy;
            }
            if (body != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(body);
                req.Method = "POST";
                req.ContentType = "text/xml; charset=utf-8";
                // SOAP 1.1 expects the action value wrapped in quotes.
                req.Headers.Add("SOAPAction", "\"" + soapAction + "\"");
                // This is the byte count, not the string length: each Chinese character becomes
                // three UTF-8 bytes.
                req.ContentLength = data.Length;
                using (Stream s = req.GetRequestStream())
                {
                    s.Write(data, 0, data.Length);
                }
            }
            using (WebResponse resp = req.GetResponse())
            using (StreamReader r = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
            {
                return r.ReadToEnd();
            }
        }

        private static ICredentials ReadCredential(string credentialFile)
        {
            if (string.IsNullOrEmpty(credentialFile) || !File.Exists(credentialFile))
            {
                return CredentialCache.DefaultCredentials;
            }
            string[] lines = File.ReadAllLines(credentialFile);
            if (lines.Length < 2)
            {
                return CredentialCache.DefaultCredentials;
            }
            // Line one is the user name, line two the password, and an optional line three the
            // domain. All three are trimmed and any further lines are ignored.
            return new NetworkCredential(lines[0].Trim(), lines[1].Trim(), lines.Length > 2 ? lines[2].Trim() : "");
        }

        private static string ToXmlText(object value)
        {
            // Invariant culture keeps numbers culture-neutral, so 1.5 is sent as "1.5" and never
            // "1,5".
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object FromXmlText(string text, string xsdType)
        {
            // Both "s:boolean" and a bare "boolean" match, and XmlConvert accepts true, false, 1
            // and 0. Every other type, numbers included, is returned as the raw text.
            if (xsdType.EndsWith(":boolean") || xsdType == "boolean")
            {
                return XmlConvert.ToBoolean(text);
            }
            return text;
        }
    }
}
