namespace Zenrira.App.Services;

/// <summary>
/// Implemented by BizonylatDtoManagerService; it has no members.
/// </summary>
public interface IBizonylatDtoManagerService
{
}
