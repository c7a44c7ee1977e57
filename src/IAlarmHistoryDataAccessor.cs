namespace Reliable.BusinessDomains.AlarmHistory
{
  using System;
  using Reliable.BusinessDomains.AlarmHistory.Cleanup;

  /// <summary>
  /// Defines the methods for save and retrieving the Alarm History Cleanup configuration.
  /// </summary>
  public interface IAlarmHistoryDataAccessor
  {
    /// <summary>
    /// Checks the cleanup task status.
    /// </summary>
    /// <param name="taskGuid">The identifier for the task to check.</param>
    /// <returns>The <see cref="CleanupStatus"/>
    /// </returns>
    CleanupStatus CheckCleanupTaskStatus(string taskGuid);

    /// <summary>
    /// Cleans up any completed task references in the database.
    /// </summary>
    void CleanCompletedTaskReferences();

    /// <summary>
    /// Creates a new mapping in the database between a task identifier and an in progress cleanup task.
    /// </summary>
    /// <param name="taskGuid">The task identifier to create a mapping for.</param>
    void CreateCleanupTask(string taskGuid);

    /// <summary>
    /// Gets the usage statistics about size of Alarm History table.
    /// </summary>
    /// <returns>A <see cref="IHistorySize"/></returns>
    IHistorySize GetAlarmHistorySpaceUsed();

    /// <summary>
    /// Gets the alarm history cleanup configuration.
    /// </summary>
    /// <param name="siteId">The site identifier.</param>
    /// <returns>The <see cref="IAutomaticCleanupConfiguration"/>
    /// </returns>
    IAutomaticCleanupConfiguration GetCleanupConfiguration(int siteId);

    /// <summary>
    /// Gets the cleanup task information.
    /// </summary>
    /// <param name="siteId">The site identifier.</param>
    /// <returns>The <see cref="IAutomaticCleanupTaskInformation"/>
    /// </returns>
    IAutomaticCleanupTaskInformation GetCleanupTaskInformation(int siteId);

    /// <summary>
    /// Gets the manual records count.
    /// </summary>
    /// <param name="systemId">The system identifier.</param>
    /// <param name="purgeDate">The purge date.</param>
    /// <returns>The amount of records for the specified system and purge date.</returns>
    int GetManualRecordsCount(int systemId, DateTime purgeDate);

    /// <summary>
    /// Purges the records for the specified system and purge date.
    /// </summary>
    /// <param name="systemId">The system identifier.</param>
    /// <param name="purgeDate">The purge date.</param>
    void PurgeRecords(int systemId, DateTime purgeDate);

    /// <summary>
    /// Sets the alarm history cleanup configuration.
    /// </summary>
    /// <param name="cleanupConfiguration">The cleanup configuration.</param>
    void SetCleanupConfiguration(IAutomaticCleanupConfiguration cleanupConfiguration);

    /// <summary>
    /// Updates the last time automatic cleanup was run.
    /// </summary>
    /// <param name="siteId">The site identifier.</param>
    /// <param name="lastRanTime">The last ran time.</param>
    void UpdateCleanupLastRanTimeForSite(int siteId, DateTime lastRanTime);

    /// <summary>
    /// Updates the cleanup status to complete.
    /// </summary>
    /// <param name="taskGuid">The task identifier.</param>
    void UpdateCleanupTaskComplete(string taskGuid);

    /// <summary>
    /// Updates the cleanup task complete with errors.
    /// </summary>
    /// <param name="taskGuid">The task identifier.</param>
    void UpdateCleanupTaskCompleteWithErrors(string taskGuid);
  }
}
