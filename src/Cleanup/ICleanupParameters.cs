namespace Reliable.BusinessDomains.AlarmHistory.Cleanup
{
  /// <summary>
  /// Defines the parameters for cleanup actions.
  /// </summary>
  /// <seealso cref="IManualCleanupParameters"/>
  public interface ICleanupParameters
  {
    /// <summary>
    /// Gets the purge age in months that history time items must be older than to be automatically removed from the database.
    /// </summary>
    int PurgeAge { get; }

    /// <summary>
    /// Gets the systems.
    /// </summary>
    int[] Systems { get; }
  }
}
