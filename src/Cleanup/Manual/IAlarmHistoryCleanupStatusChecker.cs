namespace Reliable.BusinessDomains.AlarmHistory.Cleanup.Manual
{
  /// <summary>
  /// Defines the method needed to check the table space used and status of cleanup manual tasks.
  /// </summary>
  public interface IAlarmHistoryCleanupStatusChecker
  {
    /// <summary>
    /// Checks the status of a specified cleanup task.
    /// </summary>
    /// <param name="taskId">The task identifier.</param>
    /// <returns>The <see cref="CleanupStatus"/> of the manual cleanup task.</returns>
    CleanupStatus CheckCleanupStatus(string taskId);

    /// <summary>
    /// Gets the size of the AlarmHistoryData table.
    /// </summary>
    /// <returns>The <see cref="IHistorySize"/> of the AlarmHistoryData table.</returns>
    IHistorySize GetTableSize();
  }
}
