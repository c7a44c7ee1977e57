/*
 * Checks manual cleanup with a restricted user permitted systems 1 and 2. Systems 1, 2 and 3 each
 * hold records 4 and 2 months old, so a 3-month age matches one record per system. The tests cover
 * counting, a background purge task with its audit lines, refusal of an unpermitted system, a
 * failing purge ending with errors, and the status checker. WaitForEnd polls until the task has
 * both left InProgress and disposed its container, or ten seconds pass.
 */
namespace AlarmHistory.Tests
{
  using System;
  using System.Diagnostics;
  using System.Threading;
  using AlarmHistory.Stubs;
  using Reliable.BusinessDomains.AlarmHistory;
  using Reliable.BusinessDomains.AlarmHistory.Cleanup;
  using Reliable.BusinessDomains.AlarmHistory.Cleanup.Manual;
  using Xunit;

  public class ManualCleanupTests
  {
    private readonly AlarmHistoryStore store = new AlarmHistoryStore();
    private readonly AuditLog log = new AuditLog();
    private readonly ServiceContainer container;

    public ManualCleanupTests()
    {
      this.container = new ServiceContainer(this.store, new UserAccess(false, new SystemInfo { Id = 1 }, new SystemInfo { Id = 2 }), this.log);
      foreach (int systemId in new[] { 1, 2, 3 })
      {
        this.store.AddRecord(systemId, DateTime.Now.AddMonths(-4));
        this.store.AddRecord(systemId, DateTime.Now.AddMonths(-2));
      }
    }

    [Fact]
    public void CountIsTheRecordsOlderThanTheAgeOnTheGivenSystems()
    {
      CleanupExecuter executer = new CleanupExecuter(this.container);

      Assert.Equal(2, executer.GetCleanupCount(new[] { 1, 2 }, 3));
      // No systems give a count of 0.
      Assert.Equal(0, executer.GetCleanupCount(new int[0], 3));
    }

    [Fact]
    public void TaskPurgesAuditsAndCompletes()
    {
      string taskId = new CleanupExecuter(this.container).StartManualCleanupTask(new[] { 1, 2 }, 3);

      Assert.Equal(CleanupStatus.Complete, WaitForEnd(this.store, this.container, taskId));
      // 6 - 2 = 4, since system 3 is not in the request and keeps both records.
      Assert.Equal(4, this.store.GetAlarmHistorySpaceUsed().RecordCount);
      Assert.Equal(2, this.store.GetManualRecordsCount(3, DateTime.Now));
      Assert.Collection(
          this.log.Lines,
          line => Assert.StartsWith("Manual cleanup on system 1;", line),
          line => Assert.StartsWith("Manual cleanup on system 2;", line));
    }

    [Fact]
    public void TaskOnSystemsNotPermittedIsRefused()
    {
      Assert.Throws<SystemAccessException>(() => new CleanupExecuter(this.container).StartManualCleanupTask(new[] { 1, 3 }, 3));

      Assert.Equal(6, this.store.GetAlarmHistorySpaceUsed().RecordCount);
      Assert.Empty(this.log.Lines);
    }

    [Fact]
    public void FailedPurgeEndsWithErrors()
    {
      FailingStore failing = new FailingStore();
      // Unrestricted access with no permitted systems still passes the check, so the purge is
      // reached and throws.
      ServiceContainer failingContainer = new ServiceContainer(failing, new UserAccess(true), this.log);

      string taskId = new CleanupExecuter(failingContainer).StartManualCleanupTask(new[] { 1 }, 3);

      Assert.Equal(CleanupStatus.HadErrors, WaitForEnd(failing, failingContainer, taskId));
      Assert.StartsWith("Exception: disk full;", Assert.Single(this.log.Lines));
    }

    [Fact]
    public void StatusCheckerReadsTaskStatusAndTableSize()
    {
      CleanupStatusChecker checker = new CleanupStatusChecker(this.store);

      Assert.Equal(default(CleanupStatus), checker.CheckCleanupStatus("unknown"));
      Assert.Equal(6, checker.GetTableSize().RecordCount);
    }

    private static CleanupStatus WaitForEnd(AlarmHistoryStore taskStore, ServiceContainer taskContainer, string taskId)
    {
      CleanupStatusChecker checker = new CleanupStatusChecker(taskStore);
      Stopwatch waited = Stopwatch.StartNew();
      // Status and disposal are separate events, so wait for both. The deadline turns a hung task
      // into a failed assertion rather than a hung run.
      while ((checker.CheckCleanupStatus(taskId) == CleanupStatus.InProgress || !taskContainer.Disposed) && waited.Elapsed < TimeSpan.FromSeconds(10))
      {
        Thread.Sleep(10);
      }

      Assert.True(taskContainer.Disposed);
      return checker.CheckCleanupStatus(taskId);
    }

    /// <summary>
    /// Re-implementing the interface sends calls made through IAlarmHistoryDataAccessor to this
    /// throwing PurgeRecords; all other members stay inherited.
    /// </summary>
    private class FailingStore : AlarmHistoryStore, IAlarmHistoryDataAccessor
    {
      void IAlarmHistoryDataAccessor.PurgeRecords(int systemId, DateTime purgeDate)
      {
        throw new InvalidOperationException("disk full");
      }
    }
  }
}
