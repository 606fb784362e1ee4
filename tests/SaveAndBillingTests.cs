/*
 * Checks that saved values survive dropping the stats instance. A store purchase changes nothing
 * until billing is marked paid, and then only the instance that bought it.
 */
using Xunit;

public class SaveAndBillingTests
{
	[Fact]
	public void SavesAreReadBackByANewInstance ()
	{
		using (Session session = new Session())
		{
			// Each value is saved to its own part: health packs to the first file, graphics
			// quality to part II and the jet to part III.
			session.Run("frames 1", "stats NumberOfHealthPacksAvailable=7", "stats StoreNumberOfHealthPacksAvailable", "stats SaveDataToFile",
				"stats graphicsQuality=2", "stats SaveDataToFileSaveGamePartII", "stats slectedJetId=5", "stats SaveDataToFileSaveGamePartIII");
			GameStatistics.DestroyInstance();
			GameStatistics stats = session.Stats;
			Assert.Equal(7, stats.NumberOfHealthPacksAvailable);
			Assert.Equal(2, stats.graphicsQuality);
			Assert.Equal(5, stats.slectedJetId);
		}
	}

	[Fact]
	public void StorePurchaseStaysUnpaidUntilBillingIsPaidAndReachesOnlyTheNewestInstance ()
	{
		using (Session session = new Session())
		{
			session.Run("frames 1");
			GameStatistics first = session.Stats;
			int packs = first.NumberOfHealthPacksAvailable;
			string output = session.Run("stats PurchaseProduct healthpack");
			Assert.Contains("log: IABAndroid purchase healthpack unpaid", output);
			Assert.Equal(packs, first.NumberOfHealthPacksAvailable);
			Assert.False(first.isInappDone);

			GameStatistics.DestroyInstance();
			GameStatistics second = session.Stats;
			// The new instance runs its purchase start-up before buying, while the first instance
			// keeps its old count.
			second.PurchaseStartupFunctions();
			IABAndroid.SetPaidForTests(true);
			second.PurchaseProduct("healthpack");
			Assert.Equal(packs + 1, second.NumberOfHealthPacksAvailable);
			Assert.True(second.isInappDone);
			Assert.Equal(packs, first.NumberOfHealthPacksAvailable);
		}
	}
}
