// Stand-in for the caller's table size record, filled by AlarmHistoryStore.
namespace AlarmHistory.Stubs
{
  using Reliable.BusinessDomains.AlarmHistory;

  /// <summary>
  /// The size of the alarm history table.
  /// </summary>
  public class HistorySize : IHistorySize
  {
    /// <inheritdoc />
    public int DataSizeKB { get; set; }

    /// <inheritdoc />
    public int RecordCount { get; set; }
  }
}
