namespace Reliable.BusinessDomains.AlarmHistory
{
  using Reliable.BusinessDomains.AlarmHistory.Cleanup;

  /// <summary>
  /// Defines methods for getting and validating permitted system for the client user.
  /// </summary>
  public interface IAlarmHistorySystemAccessValidator
  {
    /// <summary>
    /// Checks if the logged in user has access to the specified systems.
    /// </summary>
    /// <param name="systemIds">The system identifiers.</param>
    /// <returns><c>true</c> if the user has unrestrictured access to the specified systems; otherwise, <c>false</c>.</returns>
    bool CheckIfUserHasAccessToSystems(int[] systemIds);

    /// <summary>
    /// Checks if the logged in user has unrestricted access to the systems.
    /// </summary>
    /// <returns><c>true</c> if the users has unrestricted access to the systems; otherwise, <c>false</c>.</returns>
    bool CheckIfUserHasUnrestrictedAccessToSystems();

    /// <summary>
    /// Gets the logged in users permitted systems.
    /// </summary>
    /// <returns>An array of <see cref="IAlarmHistorySystemInfo"/>.</returns>
    IAlarmHistorySystemInfo[] GetUsersPermittedSystems();
  }
}
