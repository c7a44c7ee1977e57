/*
 * Checks CleanupConfigurationManager against a store holding one record on system 4 and saved
 * settings for site 2. The user is permitted only system 4, with or without unrestricted access.
 * Both users should see the table size and the permitted systems, but only the unrestricted one
 * the automatic settings. Only the unrestricted user may save, which stores the settings and
 * writes one audit line.
 */
namespace AlarmHistory.Tests
{
  using AlarmHistory.Stubs;
  using Reliable.BusinessDomains.AlarmHistory.Cleanup;
  using Reliable.BusinessDomains.AlarmHistory.Cleanup.Automatic;
  using Xunit;

  public class ConfigurationTests
  {
    private readonly AlarmHistoryStore store = new AlarmHistoryStore();
    private readonly AuditLog log = new AuditLog();
    private readonly SystemInfo system = new SystemInfo { Id = 4, SystemName = "North" };

    public ConfigurationTests()
    {
      this.store.AddRecord(4, System.DateTime.Now);
      // Written straight to the store, so the constructor leaves no audit line and the save tests
      // can expect exactly one line or none.
      this.store.SetCleanupConfiguration(new CleanupSettings { SiteId = 2, Enabled = true, PurgeAgeMonths = 6, PurgeTime24h = "02:30" });
    }

    [Fact]
    public void ViewGivesUnrestrictedUserTheSiteSettings()
    {
      ICleanupConfiguration config = this.Manager(true).GetSitesCleanupConfiguration(2);

      Assert.Equal(1, config.HistorySize.RecordCount);
      Assert.Equal("North", Assert.Single(config.PermittedSystems).SystemName);
      Assert.True(config.AutomaticConfig.Enabled);
      Assert.Equal(6, config.AutomaticConfig.PurgeAgeMonths);
      Assert.Equal("02:30", config.AutomaticConfig.PurgeTime24h);
      Assert.Equal(2, config.AutomaticConfig.SiteId);
    }

    [Fact]
    public void ViewHidesSettingsFromRestrictedUser()
    {
      ICleanupConfiguration config = this.Manager(false).GetSitesCleanupConfiguration(2);

      Assert.Equal(1, config.HistorySize.RecordCount);
      Assert.Single(config.PermittedSystems);
      Assert.Null(config.AutomaticConfig);
    }

    [Fact]
    public void SaveStoresAndAuditsForUnrestrictedUser()
    {
      this.Manager(true).SaveCleanupConfiguration(new CleanupSettings { SiteId = 1, Enabled = true, PurgeAgeMonths = 3, PurgeTime24h = "23:00" });

      IAutomaticCleanupConfiguration saved = this.store.GetCleanupConfiguration(1);
      Assert.Equal(3, saved.PurgeAgeMonths);
      Assert.Equal("23:00", saved.PurgeTime24h);
      Assert.StartsWith("Configuration change for site 1;", Assert.Single(this.log.Lines));
    }

    [Fact]
    public void SaveRefusesRestrictedUser()
    {
      Assert.Throws<SystemAccessException>(() => this.Manager(false).SaveCleanupConfiguration(new CleanupSettings { SiteId = 1, Enabled = true }));

      // The store gives null for a site with no saved settings, so this shows nothing was stored.
      Assert.Null(this.store.GetCleanupConfiguration(1));
      Assert.Empty(this.log.Lines);
    }

    /// <summary>
    /// Only the access flag varies; the store, log and system 4 are shared by all calls in one
    /// test.
    /// </summary>
    private CleanupConfigurationManager Manager(bool unrestricted)
    {
      return new CleanupConfigurationManager(new ServiceContainer(this.store, new UserAccess(unrestricted, this.system), this.log));
    }
  }
}
