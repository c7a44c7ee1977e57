namespace Reliable.BusinessDomains.AlarmHistory.Cleanup
{
  using System;

  /// <summary>
  /// Defines the properties that expose an alarm history automatic cleanup configuration.
  /// </summary>
  public interface IAutomaticCleanupTaskInformation
  {
    /// <summary>
    /// Gets a value indicating whether automatic alarm history cleanup is enabled; else <c>false</c>.
    /// </summary>
    bool Enabled { get; }

    /// <summary>
    /// Gets the date time when the automatic cleanup was last ran.
    /// </summary>
    DateTime? LastRun { get; }

    /// <summary>
    /// Gets the purge age in months that history time items must be older than to be automatically removed from the database.
    /// </summary>
    int? PurgeAgeMonths { get; }

    /// <summary>
    /// Gets the time of day, in 24h format, that specifies when the automatic cleanup should take place.
    /// </summary>
    string PurgeTime24h { get; }
  }
}
