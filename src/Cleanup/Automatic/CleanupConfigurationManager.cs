/*
 * Reads and saves a site's cleanup settings for the current user, using the collaborators taken
 * from the service container at construction. A read always returns the table size and the user's
 * permitted systems. It adds the automatic settings only for users with unrestricted system
 * access. Saving requires that same access and is followed by an audit entry for the saved
 * configuration's site.
 */
namespace Reliable.BusinessDomains.AlarmHistory.Cleanup.Automatic
{
  /// <inheritdoc cref="ICleanupConfigurationManager" />
  public class CleanupConfigurationManager : ICleanupConfigurationManager
  {
    private readonly IAlarmHistoryDataAccessor alarmHistoryAccessor;
    private readonly IAlarmHistorySystemAccessValidator systemAccessProvider;
    private readonly IConfigurationChangeAuditLogger auditLogger;

    /// <summary>
    /// Initializes a new instance of the <see cref="CleanupConfigurationManager"/> class.
    /// </summary>
    /// <param name="serviceContainer">The service container.</param>
    public CleanupConfigurationManager(IAutomaticConfigurationServiceContainer serviceContainer)
    {
      this.alarmHistoryAccessor = serviceContainer.HistoryDataAccessor;
      this.auditLogger = serviceContainer.AuditLogger;
      this.systemAccessProvider = serviceContainer.SystemAccessProvider;
    }

    /// <inheritdoc cref="ICleanupConfigurationManager.GetSitesCleanupConfiguration"/>
    public ICleanupConfiguration GetSitesCleanupConfiguration(int siteId)
    {
      CleanupConfiguration config = new CleanupConfiguration
      {
        HistorySize = this.alarmHistoryAccessor.GetAlarmHistorySpaceUsed(),
        PermittedSystems = this.systemAccessProvider.GetUsersPermittedSystems()
      };

      // For users without unrestricted access, AutomaticConfig stays null, so callers must handle
      // a missing automatic section.
      if (this.systemAccessProvider.CheckIfUserHasUnrestrictedAccessToSystems())
      {
        // The stored values are copied into a read-only snapshot. If the accessor returns null,
        // the snapshot keeps default values: disabled, no age or time, and site 0.
        config.AutomaticConfig = new AutomaticConfiguration(this.alarmHistoryAccessor.GetCleanupConfiguration(siteId));
      }

      return config;
    }

    /// <inheritdoc cref="ICleanupConfigurationManager.SaveCleanupConfiguration"/>
    public void SaveCleanupConfiguration(IAutomaticCleanupConfiguration cleanupConfiguration)
    {
      // The check comes first, so a denied request stores and logs nothing.
      if (!this.systemAccessProvider.CheckIfUserHasUnrestrictedAccessToSystems())
      {
        throw new SystemAccessException();
      }

      this.alarmHistoryAccessor.SetCleanupConfiguration(cleanupConfiguration);
      // The audit entry is written only after the set succeeds. If SetCleanupConfiguration throws,
      // no audit entry is written.
      this.auditLogger.LogConfigurationChangeForSite(cleanupConfiguration.SiteId);
    }
  }
}
