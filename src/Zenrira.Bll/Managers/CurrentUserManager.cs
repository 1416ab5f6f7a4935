/*
 * Supplies the current company id, which GetCurrentCegId returns as the constant 1 on every call.
 */
using Zenrira.Bll.Interfaces;

namespace Zenrira.Bll.Managers
{
    public class CurrentUserManager : ICurrentUserManager
    {
        public CurrentUserManager()
        {
        }
        public int GetCurrentCegId()
        {
            return 1;
        }

        public int GetCurrentUserId()
        {
            throw new NotImplementedException();
        }
    }
}
