/*
 * Exposes the current user id and ceg id as integers.
 */
namespace Zenrira.Bll.Interfaces;

public interface ICurrentUserManager
{
    int GetCurrentUserId();
    int GetCurrentCegId();
}
