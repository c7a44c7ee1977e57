// Stand-in for the caller's service containers: hands the store, the user and the log to the jobs.
namespace AlarmHistory.Stubs
{
  using Reliable.BusinessDomains.AlarmHistory;
  using Reliable.BusinessDomains.AlarmHistory.Cleanup.Automatic;
  using Reliable.BusinessDomains.AlarmHistory.Cleanup.Manual;

  /// <summary>
  /// The services of one request; a manual cleanup task disposes it when it ends.
  /// </summary>
  public class ServiceContainer : IManualCleanupServiceContainer, IAutomaticConfigurationServiceContainer
  {
    private readonly AuditLog log;
    private volatile bool disposed;

    /// <summary>
    /// Initializes a new instance of the <see cref="ServiceContainer"/> class.
    /// </summary>
    /// <param name="store">The alarm history store.</param>
    /// <param name="user">The signed-in user.</param>
    /// <param name="log">The audit and exception log.</param>
    public ServiceContainer(AlarmHistoryStore store, UserAccess user, AuditLog log)
    {
      this.HistoryDataAccessor = store;
      this.SystemAccessValidator = user;
      this.log = log;
    }

    /// <summary>
    /// Gets a value indicating whether the container has been disposed.
    /// </summary>
    public bool Disposed => this.disposed;

    /// <inheritdoc />
    public IExceptionLogger ExceptionLogger => this.log;

    /// <inheritdoc />
    public IAlarmHistoryDataAccessor HistoryDataAccessor { get; }

    /// <inheritdoc />
    public IAlarmHistorySystemAccessValidator SystemAccessProvider => this.SystemAccessValidator;

    /// <inheritdoc />
    public IAlarmHistorySystemAccessValidator SystemAccessValidator { get; }

    /// <inheritdoc />
    IManualCleanupAuditLogger IManualCleanupServiceContainer.AuditLogger => this.log;

    /// <inheritdoc />
    IConfigurationChangeAuditLogger IAutomaticConfigurationServiceContainer.AuditLogger => this.log;

    /// <inheritdoc />
    public void Dispose()
    {
      this.disposed = true;
    }
  }
}
