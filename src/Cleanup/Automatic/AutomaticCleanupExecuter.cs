/*
 * Runs the scheduled alarm history purge one site at a time. For each site in the site-to-systems
 * mapping it reads that site's task information and decides whether a run is due. If so, it purges
 * records older than the configured number of months from every system mapped to the site, then
 * stores the run time and writes an audit entry. The stored run time is what stops a site from
 * being purged again until the next day.
 */
namespace Reliable.BusinessDomains.AlarmHistory.Cleanup.Automatic
{
  using System;
  using System.Collections.Generic;

  /// <inheritdoc cref="IAlarmHistoryAutomaticCleanupExecuter" />
  public class AutomaticCleanupExecuter : IAlarmHistoryAutomaticCleanupExecuter
  {
    private readonly IAlarmHistoryDataAccessor dataAccessor;
    private readonly IAlarmHistorySitesSystemMapping systemMapping;
    private readonly IAutomaticCleanupAuditLogger auditLogger;

    /// <summary>
    /// Initializes a new instance of the <see cref="AutomaticCleanupExecuter"/> class.
    /// </summary>
    /// <param name="dataAccessor">The data accessor.</param>
    /// <param name="systemMapping">The system mapping provider.</param>
    /// <param name="logger">The audit logger.</param>
    public AutomaticCleanupExecuter(
        IAlarmHistoryDataAccessor dataAccessor,
        IAlarmHistorySitesSystemMapping systemMapping,
        IAutomaticCleanupAuditLogger logger)
    {
      this.auditLogger = logger;
      this.dataAccessor = dataAccessor;
      this.systemMapping = systemMapping;
    }

    /// <inheritdoc cref="IAlarmHistoryAutomaticCleanupExecuter.PerformAutomaticCleanup"/>
    public void PerformAutomaticCleanup()
    {
      IDictionary<int, int[]> mapping = this.systemMapping.GetSiteSystemMapping();

      foreach (int siteId in mapping.Keys)
      {
        IAutomaticCleanupTaskInformation cleanupConfig = this.dataAccessor.GetCleanupTaskInformation(siteId);
        if (this.ShouldRunAutomaticCleanupOnSite(cleanupConfig))
        {
          DateTime cleanupStartTime = DateTime.Now;
          // PurgeAgeMonths.Value cannot be null here because ShouldRunAutomaticCleanupOnSite
          // already required it. AddMonths clamps to the end of the month, so 6 months before 31
          // Aug is 28 or 29 Feb.
          DateTime purgeDate = cleanupStartTime.AddMonths(-1 * cleanupConfig.PurgeAgeMonths.Value);

          foreach (int systemId in mapping[siteId])
          {
            this.dataAccessor.PurgeRecords(systemId, purgeDate);
          }

          // This runs only after every system's purge. If PurgeRecords throws, the site is not
          // stamped or logged, and the exception ends the loop over any remaining sites.
          this.dataAccessor.UpdateCleanupLastRanTimeForSite(siteId, DateTime.Now);
          this.auditLogger.LogAutomaticAlarmHistoryCleanupOnSite(siteId);
        }
      }
    }

    /// <summary>
    /// Returns true only if the config exists and is enabled, has both a purge age and a purge
    /// time, has not yet run since local midnight, and the current time is past the purge time.
    /// Example: with "02:30" and LastRun at 02:31 yesterday, the result is false at 02:00 today and
    /// true at 02:31.
    /// </summary>
    private bool ShouldRunAutomaticCleanupOnSite(IAutomaticCleanupTaskInformation config)
    {
      bool shouldRun = false;
      if (config != null && config.Enabled)
      {
        if (config.PurgeAgeMonths != null && !string.IsNullOrEmpty(config.PurgeTime24h))
        {
          if (config.LastRun == null || config.LastRun < (DateTime.Now - DateTime.Now.TimeOfDay))
          {
            TimeSpan now = DateTime.Now.TimeOfDay;
            // Only the time-of-day part is used. A string that DateTime.Parse cannot read throws,
            // and the exception escapes PerformAutomaticCleanup.
            DateTime parseTime = DateTime.Parse(config.PurgeTime24h);
            if (now > parseTime.TimeOfDay)
            {
              shouldRun = true;
            }
          }
        }
      }

      return shouldRun;
    }
  }
}
