/*
 * Carries a success flag and message describing an operation's outcome.
 */
namespace Zenrira.Core.Models;

public class OperationResult
{
    public bool Success { get; set; }
    public string Message { get; set; }
    /// <summary>
    /// Default construction means success with an empty, non-null Message.
    /// </summary>
    public OperationResult()
    {
        Success = true;
        Message = string.Empty;
    }
    public OperationResult(bool success, string message)
    {
        Success = success;
        Message = message;
    }
}
