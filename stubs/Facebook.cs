// Stand-in for the Facebook SDK's sign-in (Facebook.Unity): nobody signs in here; only a test's own
// call may sign in.
namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsLoggedIn { get; private set; }

        /// <summary>For a test only: someone is signed in from now on.</summary>
        public static void LogInForTest(bool loggedIn) => IsLoggedIn = loggedIn;
    }
}
