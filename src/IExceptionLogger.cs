namespace Reliable.BusinessDomains.AlarmHistory
{
  using System;

  /// <summary>
  /// Defines the method for logging exceptions.
  /// </summary>
  public interface IExceptionLogger
  {
    /// <summary>
    /// Logs the specified exception.
    /// </summary>
    /// <param name="ex">The exception to log.</param>
    void Log(Exception ex);
  }
}
