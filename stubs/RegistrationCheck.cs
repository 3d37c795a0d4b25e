// Stand-in for the maker's registration-code check, which is not part of these sources. Like a
// licence server's stand-in it refuses every code, always.
namespace CabbalisticTalisman
{
    public class RegistrationCheck
    {
        public static bool IsValid(string code)
        {
            return false;
        }
    }
}
