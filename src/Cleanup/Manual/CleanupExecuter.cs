/*
 * Counts and purges alarm history records older than a given number of months for a list of
 * systems. StartManualCleanupTask checks the user's access, records a new task under a fresh GUID,
 * starts the purge on the thread pool and returns the GUID at once, so callers poll the status by
 * that id. The background run marks the task complete or complete with errors. In every case it
 * then disposes the service container that supplied this instance's services.
 */
namespace Reliable.BusinessDomains.AlarmHistory.Cleanup.Manual
{
  using System;
  using System.Threading.Tasks;

  /// <inheritdoc cref="IAlarmHistoryManualCleanupExecuter" />
  public class CleanupExecuter : IAlarmHistoryManualCleanupExecuter
  {
    private readonly IManualCleanupAuditLogger auditLogger;
    private readonly IAlarmHistoryDataAccessor dataAccessor;
    private readonly IExceptionLogger exceptionLogger;
    private readonly IManualCleanupServiceContainer serviceContainer;
    private readonly IAlarmHistorySystemAccessValidator systemAccessValidator;

    /// <summary>
    /// Initializes a new instance of the <see cref="CleanupExecuter"/> class.
    /// </summary>
    /// <param name="serviceContainer">The service container.</param>
    public CleanupExecuter(IManualCleanupServiceContainer serviceContainer)
    {
      this.serviceContainer = serviceContainer;
      this.dataAccessor = serviceContainer.HistoryDataAccessor;
      this.exceptionLogger = serviceContainer.ExceptionLogger;
      this.auditLogger = serviceContainer.AuditLogger;
      this.systemAccessValidator = serviceContainer.SystemAccessValidator;
    }

    /// <inheritdoc cref="IAlarmHistoryManualCleanupExecuter.GetCleanupCount"/>
    public int GetCleanupCount(int[] systems, int purgeAgeMonths)
    {
      int amount = 0;
      // This uses the same cutoff rule as the purge. For example, 3 months before 31 May clamps to
      // 28 or 29 Feb. An empty systems array gives a count of 0.
      DateTime purgeDate = DateTime.Now.AddMonths(-1 * purgeAgeMonths);
      foreach (int systemId in systems)
      {
        amount += this.dataAccessor.GetManualRecordsCount(systemId, purgeDate);
      }

      return amount;
    }

    /// <inheritdoc cref="IAlarmHistoryManualCleanupExecuter.StartManualCleanupTask"/>
    public string StartManualCleanupTask(int[] systems, int purgeAgeMonths)
    {
      // Access is checked before CreateCleanupTask, so a denied request leaves no task record
      // behind.
      if (!this.systemAccessValidator.CheckIfUserHasAccessToSystems(systems))
      {
        throw new SystemAccessException();
      }

      string taskId = Guid.NewGuid().ToString();
      this.dataAccessor.CreateCleanupTask(taskId);
      // RunTask returns without waiting, so the id is handed back while the purge may still be
      // running. Failures are reported only through the task status.
      this.RunTask(taskId, systems, purgeAgeMonths);

      return taskId;
    }

    private void ExecuteCleanup(string taskId, int[] systems, int purgeAgeMonths)
    {
      try
      {
        // The cutoff is computed when the background work starts, not when the request was made.
        DateTime purgeDate = DateTime.Now.AddMonths(-1 * purgeAgeMonths);
        foreach (int systemId in systems)
        {
          this.dataAccessor.PurgeRecords(systemId, purgeDate);
          // Each system is audited right after its own purge. If a later system throws, the
          // earlier ones stay purged and logged, and the task is marked as having errors.
          this.auditLogger.LogManualCleanupOnSystem(systemId);
        }

        this.dataAccessor.UpdateCleanupTaskComplete(taskId);
      }
      catch (Exception ex)
      {
        this.exceptionLogger.Log(ex);
        this.dataAccessor.UpdateCleanupTaskCompleteWithErrors(taskId);
      }
      finally
      {
        // Disposal sits in finally, so the container is released after success, after failure, and
        // even if logging the error throws.
        this.serviceContainer.Dispose();
      }
    }

    private void RunTask(string taskId, int[] systems, int purgeAgeMonths)
    {
      // The started task is not stored or awaited, so nothing in this class observes its
      // completion.
      Task.Run(() => this.ExecuteCleanup(taskId, systems, purgeAgeMonths)).ConfigureAwait(false);
    }
  }
}
