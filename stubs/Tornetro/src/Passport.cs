// Stand-in for Tornetro's passport (sign-in) service: only the members UI.Win calls.
namespace Tornetro
{
    /// <summary>
    /// Tornetro's passport service is online and not available here, so no sign-in succeeds and
    /// no token belongs to anyone: every token gives an empty user name.
    /// </summary>
    public class Passport
    {
        public string GetUserName(string token)
        {
            return string.Empty;
        }
    }
}
