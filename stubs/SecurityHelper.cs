// Stand-in for the licence-key decryption of the commercial licence. It decodes nothing and
// refuses every key: Decrypt returns null, so no commercial key ever matches a domain and the
// licence check in Commercial.profesional stays in force.
namespace Subgurim.Controles
{
    internal static class SecurityHelper
    {
        internal static string Decrypt(string encrypted)
        {
            return null;
        }
    }
}
