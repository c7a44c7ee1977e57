namespace Reliable.BusinessDomains.AlarmHistory.Cleanup.Automatic
{
  /// <summary>
  /// Defines the interface for containing services.
  /// </summary>
  public interface IAutomaticConfigurationServiceContainer
  {
    /// <summary>
    /// Gets the history data accessor.
    /// </summary>
    IAlarmHistoryDataAccessor HistoryDataAccessor { get; }

    /// <summary>
    /// Gets the system access provider.
    /// </summary>
    IAlarmHistorySystemAccessValidator SystemAccessProvider { get; }

    /// <summary>
    /// Gets the audit logger.
    /// </summary>
    IConfigurationChangeAuditLogger AuditLogger { get; }
  }
}
