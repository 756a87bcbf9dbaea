/*
 * Treats an empty address as valid; any other address needs at least five characters, an '@' and a
 * '.'.
 */
using System.Linq;

namespace WinAddress5.Class
{
    class Email
    {
        public static bool IsValid(string email)
        {
            if (!email.Equals(""))
            {
                if (email.Length < 5 || !email.Contains('@') || !email.Contains('.'))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
