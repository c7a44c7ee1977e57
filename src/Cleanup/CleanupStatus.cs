/*
 * States of a manual cleanup task. Numbering starts at 1, so 0 matches no member.
 */
namespace Reliable.BusinessDomains.AlarmHistory.Cleanup
{
  public enum CleanupStatus
  {
    InProgress = 1,
    Complete = 2,
    HadErrors = 3
  }
}
