// A stand-in for the TemperatureProvider SOAP service, not the real back end: it answers the
// RPC/encoded getTemperature call of the client proxy with temperatures read from a text file of
// "city temperature" lines, or handed in by the caller.
namespace TemperatureProviderStub {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Xml;

    public class Server {
        const string Envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" +
            "<soap:Body soap:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">{0}</soap:Body></soap:Envelope>";

        // Usage: TemperatureProviderStub.exe FILE [ADDRESS]
        static void Main(string[] args) {
            Dictionary<string, double> temperatures = new Dictionary<string, double>();
            foreach (string line in File.ReadAllLines(args[0])) {
                int last = line.TrimEnd().LastIndexOf(' ');
                if (last > 0) {
                    temperatures[line.Substring(0, last).Trim()] = double.Parse(line.Substring(last), CultureInfo.InvariantCulture);
                }
            }
            string address = args.Length > 1 ? args[1] : "http://localhost:8080/WeatherInfo/TemperatureProvider";
            Start(address, temperatures);
            Console.WriteLine("TemperatureProvider stand-in listening on " + address);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts the listener on address and serves each request on a background thread.
        /// </summary>
        public static HttpListener Start(string address, IDictionary<string, double> temperatures) {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(address.TrimEnd('/') + "/");
            listener.Start();
            Thread serving = new Thread(() => {
                while (true) {
                    Answer(listener.GetContext(), temperatures);
                }
            });
            serving.IsBackground = true;
            serving.Start();
            return listener;
        }

        static void Answer(HttpListenerContext context, IDictionary<string, double> temperatures) {
            string body;
            double temperature;
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlNode node = request.SelectSingleNode("//*[local-name()='getTemperature']/*[local-name()='String_1']");
            string city = node == null ? null : node.InnerText;
            if (!string.IsNullOrEmpty(city) && temperatures.TryGetValue(city, out temperature)) {
                body = "<tns:getTemperatureResponse xmlns:tns=\"http://www.cyledorcorp.com/wsdl/TemperatureProvider\">" +
                    "<result xsi:type=\"xsd:double\">" + XmlConvert.ToString(temperature) + "</result></tns:getTemperatureResponse>";
            } else {
                context.Response.StatusCode = 500;
                body = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>No temperature for city '" +
                    System.Security.SecurityElement.Escape(city) + "'</faultstring><detail /></soap:Fault>";
            }
            byte[] bytes = Encoding.UTF8.GetBytes(string.Format(Envelope, body));
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
