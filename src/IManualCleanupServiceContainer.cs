namespace Reliable.BusinessDomains.AlarmHistory
{
  using System;
  using Reliable.BusinessDomains.AlarmHistory.Cleanup.Manual;

  /// <summary>
  /// Defines the interface for a service container that contains the given services needed to peform manual cleanup actions.
  /// </summary>
  public interface IManualCleanupServiceContainer : IDisposable
  {
    /// <summary>
    /// Gets the audit logger.
    /// </summary>
    IManualCleanupAuditLogger AuditLogger { get; }

    /// <summary>
    /// Gets the exception logger.
    /// </summary>
    IExceptionLogger ExceptionLogger { get; }

    /// <summary>
    /// Gets the history data accessor.
    /// </summary>
    IAlarmHistoryDataAccessor HistoryDataAccessor { get; }

    /// <summary>
    /// Gets the system access validator.
    /// </summary>
    IAlarmHistorySystemAccessValidator SystemAccessValidator { get; }
  }
}
