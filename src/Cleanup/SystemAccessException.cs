namespace Reliable.BusinessDomains.AlarmHistory.Cleanup
{
  using System;

  /// <summary>
  /// The exception that is thrown when a manual cleanup task is requested for a system that the user is not permitted to access.
  /// </summary>
  /// <seealso cref="System.Exception" />
  public sealed class SystemAccessException : Exception
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SystemAccessException"/> class.
    /// </summary>
    public SystemAccessException()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SystemAccessException"/> class with a specified error message.
    /// </summary>
    /// <param name="message">The message that explains reason for the exception.</param>
    public SystemAccessException(string message)
        : base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SystemAccessException"/> class with a specified error message and a reference to the inner exception that is the cause of this exception.
    /// </summary>
    /// <param name="message">The error message that explains the reason for the exception.</param>
    /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
    public SystemAccessException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
  }
}
