/*
 * Tests the generated WeatherInfo client against the in-process stub service on one fixed local
 * address. The static constructor starts the stub once, holding two cities. The tests then either
 * call the proxy's Begin/End pair directly or run the client program with Console redirected.
 */
namespace CSharpClient.Tests {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Web.Services.Protocols;
    using Xunit;

    // One class, so that the test that redirects Console runs with nothing beside it.
    public class ClientTests {
        const string Address = "http://localhost:8080/WeatherInfo/TemperatureProvider";

        /// <summary>
        /// Runs once before any test uses the class. The listener's serving thread keeps going, so
        /// all tests share it, and the port must be free.
        /// </summary>
        static ClientTests() {
            TemperatureProviderStub.Server.Start(Address, new Dictionary<string, double> { { "Paris", 21.5 }, { "New York", -3.25 } });
        }

        static CSharpWindowsClient.WeatherInfo.TemperatureProvider Provider() {
            CSharpWindowsClient.WeatherInfo.TemperatureProvider provider = new CSharpWindowsClient.WeatherInfo.TemperatureProvider();
            provider.Url = Address;
            return provider;
        }

        [Fact]
        public void ClientPrintsTheTemperatureOfTheCityItReads() {
            TextReader input = Console.In;
            TextWriter output = Console.Out;
            StringWriter written = new StringWriter();
            Console.SetIn(new StringReader("New York\n"));
            Console.SetOut(written);
            try {
                // Runs the client's entry point with no arguments. It reads "New York" from the
                // swapped input and writes into written.
                typeof(CSharpWindowsClient.WeatherInfo.TemperatureProvider).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            } finally {
                // Restored in finally, so a throwing client does not leave Console redirected.
                Console.SetIn(input);
                Console.SetOut(output);
            }
            Assert.Equal("Enter name of city:Temperature in New York is -3.25" + Environment.NewLine, written.ToString());
        }

        [Fact]
        public void AsynchronousQueryReturnsTheTemperature() {
            CSharpWindowsClient.WeatherInfo.TemperatureProvider provider = Provider();
            Assert.Equal(21.5, provider.EndgetTemperature(provider.BegingetTemperature("Paris", null, null)));
        }

        [Fact]
        public void UnknownCityFailsWithSoapException() {
            CSharpWindowsClient.WeatherInfo.TemperatureProvider provider = Provider();
            // The stub answers "Atlantis" with HTTP 500 and a SOAP Fault whose faultstring names
            // the city. The proxy raises that as a SoapException carrying that text.
            SoapException fault = Assert.Throws<SoapException>(() => provider.EndgetTemperature(provider.BegingetTemperature("Atlantis", null, null)));
            Assert.Contains("Atlantis", fault.Message);
        }
    }
}
