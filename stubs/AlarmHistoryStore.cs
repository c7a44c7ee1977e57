// Stand-in for the caller's alarm history database layer (its SQL database): an in-memory store,
// safe across threads, since the manual purge runs on the thread pool.
namespace AlarmHistory.Stubs
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Reliable.BusinessDomains.AlarmHistory;
  using Reliable.BusinessDomains.AlarmHistory.Cleanup;

  /// <summary>
  /// The alarm history database: sites and their systems, alarm records, cleanup settings and tasks.
  /// </summary>
  public class AlarmHistoryStore : IAlarmHistoryDataAccessor, IAlarmHistorySitesSystemMapping
  {
    /// <summary>
    /// The space, in bytes, that one alarm record takes in the table.
    /// </summary>
    public const int RecordSizeBytes = 256;

    private readonly object sync = new object();
    private readonly Dictionary<int, List<int>> siteSystems = new Dictionary<int, List<int>>();
    private readonly Dictionary<int, List<DateTime>> records = new Dictionary<int, List<DateTime>>();
    private readonly Dictionary<int, CleanupSettings> settings = new Dictionary<int, CleanupSettings>();
    private readonly Dictionary<int, DateTime> lastRuns = new Dictionary<int, DateTime>();
    private readonly Dictionary<string, CleanupStatus> tasks = new Dictionary<string, CleanupStatus>();

    /// <summary>
    /// Adds a system to a site.
    /// </summary>
    /// <param name="siteId">The site identifier.</param>
    /// <param name="systemId">The system identifier.</param>
    public void AddSystem(int siteId, int systemId)
    {
      lock (this.sync)
      {
        if (!this.siteSystems.TryGetValue(siteId, out List<int> systems))
        {
          this.siteSystems[siteId] = systems = new List<int>();
        }

        systems.Add(systemId);
      }
    }

    /// <summary>
    /// Adds an alarm record to a system's history.
    /// </summary>
    /// <param name="systemId">The system identifier.</param>
    /// <param name="occurred">When the alarm occurred.</param>
    public void AddRecord(int systemId, DateTime occurred)
    {
      lock (this.sync)
      {
        if (!this.records.TryGetValue(systemId, out List<DateTime> history))
        {
          this.records[systemId] = history = new List<DateTime>();
        }

        history.Add(occurred);
      }
    }

    /// <inheritdoc />
    public CleanupStatus CheckCleanupTaskStatus(string taskGuid)
    {
      lock (this.sync)
      {
        this.tasks.TryGetValue(taskGuid, out CleanupStatus status);
        return status;
      }
    }

    /// <inheritdoc />
    public void CleanCompletedTaskReferences()
    {
      lock (this.sync)
      {
        foreach (string taskGuid in this.tasks.Where(t => t.Value != CleanupStatus.InProgress).Select(t => t.Key).ToList())
        {
          this.tasks.Remove(taskGuid);
        }
      }
    }

    /// <inheritdoc />
    public void CreateCleanupTask(string taskGuid)
    {
      this.SetTaskStatus(taskGuid, CleanupStatus.InProgress);
    }

    /// <inheritdoc />
    public IHistorySize GetAlarmHistorySpaceUsed()
    {
      lock (this.sync)
      {
        int count = this.records.Values.Sum(history => history.Count);
        return new HistorySize { RecordCount = count, DataSizeKB = count * RecordSizeBytes / 1024 };
      }
    }

    /// <inheritdoc />
    public IAutomaticCleanupConfiguration GetCleanupConfiguration(int siteId)
    {
      return this.GetCleanupTaskInformation(siteId) as CleanupSettings;
    }

    /// <inheritdoc />
    public IAutomaticCleanupTaskInformation GetCleanupTaskInformation(int siteId)
    {
      lock (this.sync)
      {
        if (!this.settings.TryGetValue(siteId, out CleanupSettings saved))
        {
          return null;
        }

        CleanupSettings copy = Copy(saved);
        copy.LastRun = this.lastRuns.TryGetValue(siteId, out DateTime lastRun) ? lastRun : null;
        return copy;
      }
    }

    /// <inheritdoc />
    public int GetManualRecordsCount(int systemId, DateTime purgeDate)
    {
      lock (this.sync)
      {
        return this.records.TryGetValue(systemId, out List<DateTime> history) ? history.Count(occurred => occurred < purgeDate) : 0;
      }
    }

    /// <inheritdoc />
    public IDictionary<int, int[]> GetSiteSystemMapping()
    {
      lock (this.sync)
      {
        return this.siteSystems.ToDictionary(site => site.Key, site => site.Value.ToArray());
      }
    }

    /// <inheritdoc />
    public void PurgeRecords(int systemId, DateTime purgeDate)
    {
      lock (this.sync)
      {
        if (this.records.TryGetValue(systemId, out List<DateTime> history))
        {
          history.RemoveAll(occurred => occurred < purgeDate);
        }
      }
    }

    /// <inheritdoc />
    public void SetCleanupConfiguration(IAutomaticCleanupConfiguration cleanupConfiguration)
    {
      lock (this.sync)
      {
        this.settings[cleanupConfiguration.SiteId] = Copy(cleanupConfiguration);
      }
    }

    /// <inheritdoc />
    public void UpdateCleanupLastRanTimeForSite(int siteId, DateTime lastRanTime)
    {
      lock (this.sync)
      {
        this.lastRuns[siteId] = lastRanTime;
      }
    }

    /// <inheritdoc />
    public void UpdateCleanupTaskComplete(string taskGuid)
    {
      this.SetTaskStatus(taskGuid, CleanupStatus.Complete);
    }

    /// <inheritdoc />
    public void UpdateCleanupTaskCompleteWithErrors(string taskGuid)
    {
      this.SetTaskStatus(taskGuid, CleanupStatus.HadErrors);
    }

    private static CleanupSettings Copy(IAutomaticCleanupConfiguration config)
    {
      return new CleanupSettings
      {
        Enabled = config.Enabled,
        PurgeAgeMonths = config.PurgeAgeMonths,
        PurgeTime24h = config.PurgeTime24h,
        SiteId = config.SiteId
      };
    }

    private void SetTaskStatus(string taskGuid, CleanupStatus status)
    {
      lock (this.sync)
      {
        this.tasks[taskGuid] = status;
      }
    }
  }
}
