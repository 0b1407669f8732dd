using System;

namespace CSharpClient {
    class Client {
        [STAThread]
        static void Main(string[] args) {
            Console.Write("Enter name of city:");
            // ReadLine returns null at end of input; the null city is still sent to the service
            // unchecked.
            string city = Console.ReadLine();
            // Create an instance of the client proxy class
            CSharpWindowsClient.WeatherInfo.TemperatureProvider provider =
                new CSharpWindowsClient.WeatherInfo.TemperatureProvider();
            // Replaces the port-80 default set by the proxy constructor; getTemperature posts to
            // whatever Url holds when it is called, so this must precede the call.
            provider.Url = "http://localhost:8080/WeatherInfo/TemperatureProvider";
            // Get the temperature
            double Temperature = provider.getTemperature(city);
            // Display the value returned by the method.
            Console.WriteLine("Temperature in " + city + " is " + Temperature);
        }
    }
}
