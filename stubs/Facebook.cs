// Stand-in for the Facebook SDK's sign-in (Facebook.Unity): nobody signs in here.
namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsLoggedIn => false;
    }
}
