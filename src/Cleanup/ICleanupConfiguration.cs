namespace Reliable.BusinessDomains.AlarmHistory.Cleanup
{
  /// <summary>
  /// Defines the properties for the Alarm History cleanup configuration.
  /// </summary>
  public interface ICleanupConfiguration
  {
    /// <summary>
    /// Gets the automatic cleanup configuration.
    /// </summary>
    IAutomaticCleanupConfiguration AutomaticConfig { get; }

    /// <summary>
    /// Gets the history size.
    /// </summary>
    IHistorySize HistorySize { get; }

    /// <summary>
    /// Gets the permitted systems.
    /// </summary>
    IAlarmHistorySystemInfo[] PermittedSystems { get; }
  }
}
