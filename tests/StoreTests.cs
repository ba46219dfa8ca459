/*
 * Buys a coin pack through the test store and checks that coins are credited only once the
 * purchase is marked paid, in the cloud value, its labels and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class StoreTests : GameTest
    {
        [Fact] // J19: the store answers unpaid; a pack paid by the test's own call credits its coins
        public void APaidPackCreditsItsCoins()
        {
            StartInMenu(("coinsCo", 300));
            // The store answers unpaid here, so the 300 coins stay unchanged.
            Do("click MenuManager.Buy10K", "click MenuManager.onMarketPurchase", "wait 0.1");
            Assert.Equal(300, (int)Get<CloudVariables>().coinsCo);
            Store.AppStore.PayForTest(true);
            Do("click MenuManager.onMarketPurchase", "wait 0.1");
            // Once paid, the 10K pack adds 10000 to the 300.
            Assert.Equal(10300, (int)Get<CloudVariables>().coinsCo);
            Assert.Equal("10300", Text("coinsBankLabel"));
            Assert.Equal(10300, PlayerPrefs.GetInt("coinsCo"));
            // BalanceAdd5000 then adds 5000, giving 15300 after 1.1 s.
            Do("click MenuManager.onMarketPurchase", "click PowerManager.BalanceAdd5000", "wait 1.1");
            Assert.Equal(15300, (int)Get<CloudVariables>().coinsCo);
            Assert.Equal("15300", Text("balance_money"));
        }
    }
}
