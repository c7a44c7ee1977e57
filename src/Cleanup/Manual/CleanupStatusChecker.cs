namespace Reliable.BusinessDomains.AlarmHistory.Cleanup.Manual
{
  /// <inheritdoc cref="IAlarmHistoryCleanupStatusChecker" />
  public class CleanupStatusChecker : IAlarmHistoryCleanupStatusChecker
  {
    private readonly IAlarmHistoryDataAccessor dataAccessor;

    /// <summary>
    /// Initializes a new instance of the <see cref="CleanupStatusChecker"/> class.
    /// </summary>
    /// <param name="dataAccessor">The data accessor.</param>
    public CleanupStatusChecker(IAlarmHistoryDataAccessor dataAccessor)
    {
      this.dataAccessor = dataAccessor;
    }

    /// <inheritdoc cref="IAlarmHistoryCleanupStatusChecker.CheckCleanupStatus"/>
    public CleanupStatus CheckCleanupStatus(string taskId)
    {
      // Reads the persisted state written by the background run; the checker keeps no task state
      // itself.
      return this.dataAccessor.CheckCleanupTaskStatus(taskId);
    }

    /// <inheritdoc cref="IAlarmHistoryCleanupStatusChecker.GetTableSize"/>
    public IHistorySize GetTableSize()
    {
      // Reports the whole history table, not filtered by site or by permitted systems.
      return this.dataAccessor.GetAlarmHistorySpaceUsed();
    }
  }
}
