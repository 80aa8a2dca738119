/*
 * A SOAP client proxy exposing one synchronous call. Its endpoint is read from application
 * settings in the constructor, so nothing else has to be set before calling GetQyAllInfo.
 */
using System.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace BelleTix.WebReference
{
    /// <summary>
    /// 企业信息库Web服务的代理，地址取自配置项QyInfoServiceUrl
    /// </summary>
    [WebServiceBinding(Name = "ServiceSoap", Namespace = "http://tempuri.org/")]
    public class Service : SoapHttpClientProtocol
    {
        public Service()
        {
            // If the setting is missing, the lookup yields null and Url is set to that.
            this.Url = ConfigurationManager.AppSettings["QyInfoServiceUrl"];
        }

        /// <summary>
        /// 取操作员所属企业的全部信息库资料（XML文本）
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetQyAllInfo", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetQyAllInfo(string password, string softName, string opNo, string reserve)
        {
            // Arguments go out as children of the wrapped request in this order, and the first
            // returned value is taken as the string result.
            object[] results = this.Invoke("GetQyAllInfo", new object[] { password, softName, opNo, reserve });
            return (string)results[0];
        }
    }
}
