/*
 * Settable holder for a configuration read. The manager fills it and leaves AutomaticConfig null
 * for users with restricted access.
 */
namespace Reliable.BusinessDomains.AlarmHistory.Cleanup
{
  internal class CleanupConfiguration : ICleanupConfiguration
  {
    public IAutomaticCleanupConfiguration AutomaticConfig
    {
      get;
      set;
    }

    public IHistorySize HistorySize
    {
      get;
      set;
    }

    public IAlarmHistorySystemInfo[] PermittedSystems
    {
      get;
      set;
    }
  }
}
