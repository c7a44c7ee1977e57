/*
 * Read-only copy of an automatic cleanup configuration. A null source leaves every property at its
 * default: disabled, null age and time, and site 0.
 */
namespace Reliable.BusinessDomains.AlarmHistory.Cleanup
{
  internal class AutomaticConfiguration : IAutomaticCleanupConfiguration
  {
    public AutomaticConfiguration(IAutomaticCleanupConfiguration config)
    {
      if (config != null)
      {
        this.Enabled = config.Enabled;
        this.PurgeAgeMonths = config.PurgeAgeMonths;
        this.PurgeTime24h = config.PurgeTime24h;
        this.SiteId = config.SiteId;
      }
    }

    public bool Enabled { get; }

    public int? PurgeAgeMonths { get; }

    public string PurgeTime24h { get; }

    public int SiteId { get; }
  }
}
