/*
 * Checks the automatic cleanup job on a fresh store for each test. Site 1 holds systems 10 and 11,
 * and site 2 holds system 20. Each system has one record 7 months old and one 5 months old, either
 * side of the six-month age. A due site 1 should lose only its older records, get a last run and
 * one audit line, and be skipped on a second run the same day. Settings that are not due should
 * change nothing and log nothing.
 */
namespace AlarmHistory.Tests
{
  using System;
  using AlarmHistory.Stubs;
  using Reliable.BusinessDomains.AlarmHistory.Cleanup.Automatic;
  using Xunit;

  public class AutomaticCleanupTests
  {
    private readonly AlarmHistoryStore store = new AlarmHistoryStore();
    private readonly AuditLog log = new AuditLog();
    private readonly AutomaticCleanupExecuter executer;

    public AutomaticCleanupTests()
    {
      this.executer = new AutomaticCleanupExecuter(this.store, this.store, this.log);
      this.store.AddSystem(1, 10);
      this.store.AddSystem(1, 11);
      this.store.AddSystem(2, 20);
      foreach (int systemId in new[] { 10, 11, 20 })
      {
        this.store.AddRecord(systemId, DateTime.Now.AddMonths(-7));
        this.store.AddRecord(systemId, DateTime.Now.AddMonths(-5));
      }
    }

    [Fact]
    public void DueSiteIsPurgedOncePerDay()
    {
      this.store.SetCleanupConfiguration(new CleanupSettings { SiteId = 1, Enabled = true, PurgeAgeMonths = 6, PurgeTime24h = "00:00" });

      this.executer.PerformAutomaticCleanup();

      Assert.Equal(0, this.store.GetManualRecordsCount(10, DateTime.Now.AddMonths(-6)));
      Assert.Equal(0, this.store.GetManualRecordsCount(11, DateTime.Now.AddMonths(-6)));
      Assert.Equal(2, this.store.GetManualRecordsCount(20, DateTime.Now));
      Assert.Equal(4, this.store.GetAlarmHistorySpaceUsed().RecordCount);
      Assert.NotNull(this.store.GetCleanupTaskInformation(1).LastRun);
      Assert.StartsWith("Automatic cleanup on site 1;", Assert.Single(this.log.Lines));

      // A new old record plus a second run shows the same-day run is skipped: 4 + 1 = 5 records
      // stay.
      this.store.AddRecord(10, DateTime.Now.AddMonths(-7));
      this.executer.PerformAutomaticCleanup();

      Assert.Equal(5, this.store.GetAlarmHistorySpaceUsed().RecordCount);
      Assert.Single(this.log.Lines);
    }

    /// <summary>
    /// The first four rows each spoil one due setting; the last keeps them but marks site 1 as run
    /// today.
    /// </summary>
    [Theory]
    [InlineData(false, 6, "00:00", false)]
    [InlineData(true, null, "00:00", false)]
    [InlineData(true, 6, "", false)]
    [InlineData(true, 6, "23:59:59", false)]
    [InlineData(true, 6, "00:00", true)]
    public void SiteThatIsNotDueIsSkipped(bool enabled, int? purgeAgeMonths, string purgeTime24h, bool ranToday)
    {
      this.store.SetCleanupConfiguration(new CleanupSettings { SiteId = 1, Enabled = enabled, PurgeAgeMonths = purgeAgeMonths, PurgeTime24h = purgeTime24h });
      if (ranToday)
      {
        this.store.UpdateCleanupLastRanTimeForSite(1, DateTime.Now);
      }

      this.executer.PerformAutomaticCleanup();

      Assert.Equal(6, this.store.GetAlarmHistorySpaceUsed().RecordCount);
      Assert.Empty(this.log.Lines);
    }
  }
}
