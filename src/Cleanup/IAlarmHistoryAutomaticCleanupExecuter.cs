namespace Reliable.BusinessDomains.AlarmHistory.Cleanup
{
  /// <summary>
  /// Defines a cleanup executer for perfroming automatic alarm history cleanups.
  /// </summary>
  public interface IAlarmHistoryAutomaticCleanupExecuter
  {
    /// <summary>
    /// Performs the automatic cleanup if necessary.
    /// </summary>
    void PerformAutomaticCleanup();
  }
}
