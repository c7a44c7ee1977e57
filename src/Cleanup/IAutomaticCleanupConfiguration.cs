namespace Reliable.BusinessDomains.AlarmHistory.Cleanup
{
  /// <summary>
  /// Defines the properties for configuring an alarm history automatic cleanup.
  /// </summary>
  /// <seealso cref="IAutomaticCleanupTaskInformation" />
  public interface IAutomaticCleanupConfiguration
  {
    /// <summary>
    /// Gets a value indicating whether automatic alarm history cleanup is enabled; else <c>false</c>.
    /// </summary>
    bool Enabled { get; }

    /// <summary>
    /// Gets the purge age in months that history time items must be older than to be automatically removed from the database.
    /// </summary>
    int? PurgeAgeMonths { get; }

    /// <summary>
    /// Gets the time of day, in 24h format, that specifies when the automatic cleanup should take place.
    /// </summary>
    string PurgeTime24h { get; }

    /// <summary>
    /// Gets the site identifier the automatic cleanup is configured for.
    /// </summary>
    int SiteId { get; }
  }
}
