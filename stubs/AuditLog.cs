// Stand-in for the caller's audit and exception logs: readable lines kept in memory.
namespace AlarmHistory.Stubs
{
  using System;
  using System.Collections.Generic;
  using Reliable.BusinessDomains.AlarmHistory;
  using Reliable.BusinessDomains.AlarmHistory.Cleanup.Automatic;
  using Reliable.BusinessDomains.AlarmHistory.Cleanup.Manual;

  /// <summary>
  /// The audit log of cleanups and configuration changes, and the exception log.
  /// </summary>
  public class AuditLog : IAutomaticCleanupAuditLogger, IConfigurationChangeAuditLogger, IManualCleanupAuditLogger, IExceptionLogger
  {
    private string reason;
    private string ipAddress;
    private int? userId;

    /// <summary>
    /// Gets the logged lines, oldest first.
    /// </summary>
    public List<string> Lines { get; } = new List<string>();

    /// <inheritdoc />
    public void Log(Exception ex)
    {
      this.Add("Exception: " + ex.Message);
    }

    /// <inheritdoc />
    public void LogAutomaticAlarmHistoryCleanupOnSite(int siteId)
    {
      this.Add("Automatic cleanup on site " + siteId);
    }

    /// <inheritdoc />
    public void LogConfigurationChangeForSite(int siteId)
    {
      this.Add("Configuration change for site " + siteId);
    }

    /// <inheritdoc />
    public void LogManualCleanupOnSystem(int systemId)
    {
      this.Add("Manual cleanup on system " + systemId);
    }

    /// <inheritdoc />
    public void SetReason(string changeReason)
    {
      this.reason = changeReason;
    }

    /// <inheritdoc />
    public void SetRequestInfo(string ipAddress, int? userId)
    {
      this.ipAddress = ipAddress;
      this.userId = userId;
    }

    private void Add(string action)
    {
      lock (this.Lines)
      {
        this.Lines.Add($"{action}; reason: {this.reason}; from {this.ipAddress}, user {this.userId}");
      }
    }
  }
}
