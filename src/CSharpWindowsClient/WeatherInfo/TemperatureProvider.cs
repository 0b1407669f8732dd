/*
 * A SOAP client proxy that asks a web service for a temperature keyed by one string. Each call
 * sends the RPC operation "getTemperature" with that string as its only parameter and casts the
 * first reply element to double, either blocking or through a Begin/End pair that must share the
 * same IAsyncResult.
 */
namespace CSharpWindowsClient.WeatherInfo {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TemperatureProviderIFBinding", Namespace="http://www.cyledorcorp.com/wsdl/TemperatureProvider")]
    public class TemperatureProvider : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Sets the default endpoint; callers can reassign Url before any call.
        /// </summary>
        public TemperatureProvider() {
            this.Url = "http://localhost:80/WeatherInfo/TemperatureProvider";
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.cyledorcorp.com/wsdl/TemperatureProvider", ResponseNamespace="http://www.cyledorcorp.com/wsdl/TemperatureProvider")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public double getTemperature(string String_1) {
            // Invoke sends the argument array as RPC parameters in order, blocks until the reply
            // arrives, and raises a SOAP fault as an exception.
            object[] results = this.Invoke("getTemperature", new object[] {
                        String_1});
            // The reply's single "result" element is unboxed here; a non-double value makes the
            // cast throw.
            return ((double)(results[0]));
        }
        
        public System.IAsyncResult BegingetTemperature(string String_1, System.AsyncCallback callback, object asyncState) {
            // Returns at once; the callback runs when the reply arrives.
            return this.BeginInvoke("getTemperature", new object[] {
                        String_1}, callback, asyncState);
        }
        
        public double EndgetTemperature(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the call started by BegingetTemperature finishes, and
            // rethrows any fault from it.
            object[] results = this.EndInvoke(asyncResult);
            return ((double)(results[0]));
        }
    }
}
