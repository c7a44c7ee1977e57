namespace Reliable.BusinessDomains.AlarmHistory.Cleanup
{
  /// <summary>
  /// Defines the methods to manage the configuration for alarm history cleanup.
  /// </summary>
  public interface ICleanupConfigurationManager
  {
    /// <summary>
    /// Gets the site's cleanup configuration.
    /// </summary>
    /// <param name="siteId">The site identifier.</param>
    /// <returns>A <see cref="ICleanupConfiguration"/>
    /// </returns>
    ICleanupConfiguration GetSitesCleanupConfiguration(int siteId);

    /// <summary>
    /// Saves the cleanup configuration.
    /// </summary>
    /// <param name="cleanupConfiguration">The cleanup configuration.</param>
    void SaveCleanupConfiguration(IAutomaticCleanupConfiguration cleanupConfiguration);
  }
}
