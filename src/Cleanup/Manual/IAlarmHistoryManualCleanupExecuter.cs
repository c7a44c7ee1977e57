namespace Reliable.BusinessDomains.AlarmHistory.Cleanup.Manual
{
  /// <summary>
  /// Defines the method needed to start a manual cleanup task.
  /// </summary>
  public interface IAlarmHistoryManualCleanupExecuter
  {
    /// <summary>
    /// Gets the amount of records that would be purged by a manual cleanup task.
    /// </summary>
    /// <param name="systems">The systems to perform the cleanup for.</param>
    /// <param name="purgeAgeMonths">Records older than this this age will have be purged.</param>
    /// <returns>The amount of records that will be purged.</returns>
    int GetCleanupCount(int[] systems, int purgeAgeMonths);

    /// <summary>
    /// Starts the manual cleanup task.
    /// </summary>
    /// <param name="systems">The systems to instigate the cleanup for.</param>
    /// <param name="purgeAgeMonths">Records older than this this age will be purged.</param>
    /// <returns>The unique identifier of the manual cleanup task.</returns>
    string StartManualCleanupTask(int[] systems, int purgeAgeMonths);
  }
}
