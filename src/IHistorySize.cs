namespace Reliable.BusinessDomains.AlarmHistory
{
  /// <summary>
  /// Defines the properites of the size of the Alarm History table.
  /// </summary>
  public interface IHistorySize
  {
    /// <summary>
    /// Gets the amount of space (in KB) used by the Alarm History table.
    /// </summary>
    int DataSizeKB { get; }

    /// <summary>
    /// Gets the amount alarm history items.
    /// </summary>
    int RecordCount { get; }
  }
}
