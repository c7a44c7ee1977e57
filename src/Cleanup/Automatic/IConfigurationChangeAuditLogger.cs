namespace Reliable.BusinessDomains.AlarmHistory.Cleanup.Automatic
{
  /// <summary>
  /// Defines the methods for audit logging perfromed by changes in the Alarm History Cleanup configuration.
  /// </summary>
  public interface IConfigurationChangeAuditLogger
  {
    /// <summary>
    /// Logs the configuration change for site.
    /// </summary>
    /// <param name="siteId">The site identifier.</param>
    void LogConfigurationChangeForSite(int siteId);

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
