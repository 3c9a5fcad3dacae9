// stand-in for the UPassport.Client sign-in service: the program never signs in, so Passport stays null.
namespace UPassport.Client
{
    public class Passport
    {
        public string AccountName { get; set; }
    }

    public static class PassportService
    {
        public static Passport Passport { get; private set; }
        public static void Logoff() { Passport = null; }
    }
}
