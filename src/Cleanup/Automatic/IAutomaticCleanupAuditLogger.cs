namespace Reliable.BusinessDomains.AlarmHistory.Cleanup.Automatic
{
  /// <summary>
  /// Defines the methods for audit logging perfromed by automatic alarm history cleanup actions.
  /// </summary>
  public interface IAutomaticCleanupAuditLogger
  {
    /// <summary>
    /// Logs the removal of records in the Alarm History for the specified site ID.
    /// </summary>
    /// <param name="siteId">The site ID for which records were removed.</param>
    void LogAutomaticAlarmHistoryCleanupOnSite(int siteId);
  }
}
