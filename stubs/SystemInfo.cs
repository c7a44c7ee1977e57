// Stand-in for the caller's system record, as the signed-in user's permitted systems list it.
namespace AlarmHistory.Stubs
{
  using Reliable.BusinessDomains.AlarmHistory.Cleanup;

  /// <summary>
  /// An alarm history system.
  /// </summary>
  public class SystemInfo : IAlarmHistorySystemInfo
  {
    /// <inheritdoc />
    public int Id { get; set; }

    /// <inheritdoc />
    public string SystemName { get; set; }
  }
}
