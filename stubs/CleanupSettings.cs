// Stand-in for the caller's settings record: what a caller saves, and what the store holds.
namespace AlarmHistory.Stubs
{
  using System;
  using Reliable.BusinessDomains.AlarmHistory.Cleanup;

  /// <summary>
  /// A site's automatic cleanup settings and, as task information, its last run.
  /// </summary>
  public class CleanupSettings : IAutomaticCleanupConfiguration, IAutomaticCleanupTaskInformation
  {
    /// <inheritdoc />
    public bool Enabled { get; set; }

    /// <inheritdoc />
    public DateTime? LastRun { get; set; }

    /// <inheritdoc />
    public int? PurgeAgeMonths { get; set; }

    /// <inheritdoc />
    public string PurgeTime24h { get; set; }

    /// <inheritdoc />
    public int SiteId { get; set; }
  }
}
