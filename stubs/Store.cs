// Stand-in for the app store that sells the game's coin packs (billing): no store here. Every
// purchase answers unpaid; only a test's own call may set the store to pay.
namespace Store
{
    public static class AppStore
    {
        static bool paying;

        /// <summary>For a test only: the purchases that follow are paid.</summary>
        public static void PayForTest(bool pay) => paying = pay;

        /// <summary>Asks the store to charge the player for a product; true when it was paid.</summary>
        public static bool Purchase(string product) => paying;
    }
}
