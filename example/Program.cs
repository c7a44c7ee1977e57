/*
 * Seeds an in-memory store with two sites. Site 1 holds systems 10 and 11, and site 2 holds system
 * 20. Each system gets records 1, 4, 8 and 14 months old. The library's jobs then run in turn and
 * their results are printed. All jobs share one store and one audit log, so each printed size
 * reflects the purges before it. The reason and request info are set once, so every audit line
 * carries them.
 */
namespace AlarmHistory.Example
{
  using System;
  using System.Threading;
  using AlarmHistory.Stubs;
  using Reliable.BusinessDomains.AlarmHistory;
  using Reliable.BusinessDomains.AlarmHistory.Cleanup;
  using Reliable.BusinessDomains.AlarmHistory.Cleanup.Automatic;
  using Reliable.BusinessDomains.AlarmHistory.Cleanup.Manual;

  /// <summary>
  /// Plays the caller: wires the library to the stand-ins of stubs/ and runs its seven jobs.
  /// </summary>
  public static class Program
  {
    /// <summary>
    /// Runs the jobs and prints what they return.
    /// </summary>
    public static void Main()
    {
      AlarmHistoryStore store = new AlarmHistoryStore();
      AuditLog log = new AuditLog();
      store.AddSystem(1, 10);
      store.AddSystem(1, 11);
      store.AddSystem(2, 20);
      foreach (int systemId in new[] { 10, 11, 20 })
      {
        foreach (int monthsAgo in new[] { 1, 4, 8, 14 })
        {
          store.AddRecord(systemId, DateTime.Now.AddMonths(-monthsAgo));
        }
      }

      UserAccess admin = new UserAccess(true, new SystemInfo { Id = 10, SystemName = "North" }, new SystemInfo { Id = 11, SystemName = "South" }, new SystemInfo { Id = 20, SystemName = "Depot" });
      log.SetRequestInfo("127.0.0.1", 1);
      log.SetReason("Monthly housekeeping");
      CleanupStatusChecker checker = new CleanupStatusChecker(store);
      // 12 records at 256 bytes each give 12 * 256 / 1024 = 3 KB.
      PrintTableSize(checker);

      CleanupConfigurationManager manager = new CleanupConfigurationManager(new ServiceContainer(store, admin, log));
      Print(1, manager.GetSitesCleanupConfiguration(1));
      manager.SaveCleanupConfiguration(new CleanupSettings { SiteId = 1, Enabled = true, PurgeAgeMonths = 6, PurgeTime24h = "00:00" });
      Print(1, manager.GetSitesCleanupConfiguration(1));

      // The store fills both roles, as the accessor and as the site-to-system mapping. Site 1's
      // six-month setting should purge the 8 and 14 month records of systems 10 and 11, leaving 12
      // - 4 = 8.
      new AutomaticCleanupExecuter(store, store, log).PerformAutomaticCleanup();
      Console.WriteLine($"After automatic cleanup of site 1: {checker.GetTableSize().RecordCount} records");

      CleanupExecuter executer = new CleanupExecuter(new ServiceContainer(store, admin, log));
      // System 20 has three records older than 3 months.
      Console.WriteLine($"A manual cleanup of system 20 older than 3 months would purge {executer.GetCleanupCount(new[] { 20 }, 3)} records");
      string taskId = executer.StartManualCleanupTask(new[] { 20 }, 3);
      CleanupStatus status;
      // The task ends off this thread, so poll until its status leaves InProgress. Afterwards 8 -
      // 3 = 5 records should remain, printed as 1 KB.
      while ((status = checker.CheckCleanupStatus(taskId)) == CleanupStatus.InProgress)
      {
        Thread.Sleep(10);
      }

      Console.WriteLine($"Manual task {taskId}: {status}");
      PrintTableSize(checker);

      // This user is restricted to system 20, so the save is expected to throw
      // SystemAccessException.
      UserAccess operatorUser = new UserAccess(false, new SystemInfo { Id = 20, SystemName = "Depot" });
      try
      {
        new CleanupConfigurationManager(new ServiceContainer(store, operatorUser, log)).SaveCleanupConfiguration(new CleanupSettings { SiteId = 2, Enabled = true });
      }
      catch (SystemAccessException ex)
      {
        Console.WriteLine("Restricted user's save refused: " + ex.Message);
      }

      Console.WriteLine("Audit log:");
      log.Lines.ForEach(line => Console.WriteLine("  " + line));
    }

    private static void PrintTableSize(CleanupStatusChecker checker)
    {
      IHistorySize size = checker.GetTableSize();
      Console.WriteLine($"Table size: {size.RecordCount} records, {size.DataSizeKB} KB");
    }

    private static void Print(int siteId, ICleanupConfiguration config)
    {
      IAutomaticCleanupConfiguration automatic = config.AutomaticConfig;
      Console.WriteLine($"Site {siteId}: {config.PermittedSystems.Length} permitted systems, {config.HistorySize.RecordCount} records; automatic settings of site {automatic.SiteId}: enabled {automatic.Enabled}, older than {automatic.PurgeAgeMonths} months at {automatic.PurgeTime24h}");
    }
  }
}
