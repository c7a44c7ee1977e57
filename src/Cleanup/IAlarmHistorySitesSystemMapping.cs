namespace Reliable.BusinessDomains.AlarmHistory.Cleanup
{
  using System.Collections.Generic;

  /// <summary>
  /// Defines the methods for getting a mapping of sites to their associated systems.
  /// </summary>
  public interface IAlarmHistorySitesSystemMapping
  {
    /// <summary>
    /// Gets the site identifier to its associated systems.
    /// </summary>
    /// <returns>A dictionary with key site identifier and value the associated systems.</returns>
    IDictionary<int, int[]> GetSiteSystemMapping();
  }
}
