namespace Reliable.BusinessDomains.AlarmHistory.Cleanup.Manual
{
  /// <summary>
  /// Defines the methods for audit logging perfromed by manual cleanup actions.
  /// </summary>
  public interface IManualCleanupAuditLogger
  {
    /// <summary>
    /// Logs the removal of records in the Alarm History for the specified system.
    /// </summary>
    /// <param name="systemId">The system ID for which records were removed.</param>
    void LogManualCleanupOnSystem(int systemId);

    /// <summary>
    /// Sets the change reason.
    /// </summary>
    /// <param name="changeReason">The change reason.</param>
    void SetReason(string changeReason);

    /// <summary>
    /// Sets the HTTP request information for audits.
    /// </summary>
    /// <param name="ipAddress">The IP address of the client user who performed the cleanup.</param>
    /// <param name="userId">The user identifier of the client user who performed the cleanup.</param>
    void SetRequestInfo(string ipAddress, int? userId);
  }
}
