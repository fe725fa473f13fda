// Stand-in for Tornetro's commercial-number service: only the members UI.Win calls.
using System.Configuration;

namespace Tornetro
{
    /// <summary>
    /// Looks a commercial number (可名商号) up in the program's appSettings instead of Tornetro's
    /// cloud service; nothing is contacted over the network. For number N the keys are
    /// "Tornetro.Commercial.N.Url" and "Tornetro.Commercial.N.Database", falling back to
    /// "Tornetro.Commercial.Url" and "Tornetro.Commercial.Database" for any number. A number no
    /// setting answers gives an empty string.
    /// </summary>
    public class Commercial
    {
        /// <summary>The service address of the commercial number; kind (2 in the login screen) does not change the answer.</summary>
        public string GetUrl(int commercialNo, int kind)
        {
            return Lookup(commercialNo, "Url");
        }

        /// <summary>The database of the commercial number.</summary>
        public string GetDatabase(int commercialNo)
        {
            return Lookup(commercialNo, "Database");
        }

        /// <summary>
        /// Would return the company registered for a new commercial number, as serialized XML.
        /// Registering numbers is Tornetro's online service, which this stand-in does not offer:
        /// it answers with an empty string, and the caller then shows nothing.
        /// </summary>
        public string GetCompany(string companyId)
        {
            return string.Empty;
        }

        private static string Lookup(int commercialNo, string name)
        {
            string value = ConfigurationManager.AppSettings["Tornetro.Commercial." + commercialNo + "." + name];
            if (string.IsNullOrEmpty(value)) value = ConfigurationManager.AppSettings["Tornetro.Commercial." + name];
            return value ?? string.Empty;
        }
    }
}
