// Stand-in for the caller's sign-in: the signed-in user, with the access the caller gives it.
namespace AlarmHistory.Stubs
{
  using System.Linq;
  using Reliable.BusinessDomains.AlarmHistory;
  using Reliable.BusinessDomains.AlarmHistory.Cleanup;

  /// <summary>
  /// The signed-in user's access to alarm history systems.
  /// </summary>
  public class UserAccess : IAlarmHistorySystemAccessValidator
  {
    private readonly bool unrestrictedAccess;
    private readonly IAlarmHistorySystemInfo[] permittedSystems;

    /// <summary>
    /// Initializes a new instance of the <see cref="UserAccess"/> class.
    /// </summary>
    /// <param name="unrestrictedAccess">Whether the user has unrestricted access to the systems.</param>
    /// <param name="permittedSystems">The systems the user is permitted.</param>
    public UserAccess(bool unrestrictedAccess, params IAlarmHistorySystemInfo[] permittedSystems)
    {
      this.unrestrictedAccess = unrestrictedAccess;
      this.permittedSystems = permittedSystems;
    }

    /// <inheritdoc />
    public bool CheckIfUserHasAccessToSystems(int[] systemIds)
    {
      return this.unrestrictedAccess || systemIds.All(id => this.permittedSystems.Any(system => system.Id == id));
    }

    /// <inheritdoc />
    public bool CheckIfUserHasUnrestrictedAccessToSystems()
    {
      return this.unrestrictedAccess;
    }

    /// <inheritdoc />
    public IAlarmHistorySystemInfo[] GetUsersPermittedSystems()
    {
      return this.permittedSystems;
    }
  }
}
