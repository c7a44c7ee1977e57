namespace Reliable.BusinessDomains.AlarmHistory.Cleanup
{
  /// <summary>
  /// Defines the properties about alarm history system.
  /// </summary>
  public interface IAlarmHistorySystemInfo
  {
    /// <summary>
    /// Gets the system identifier.
    /// </summary>
    int Id { get; }

    /// <summary>
    /// Gets the name of the system.
    /// </summary>
    string SystemName { get; }
  }
}
