/*
 * Declares cegid-scoped text search and lookup of t_partner rows, plus Verify and Save, which
 * return CreateResult.
 */
using Zenrira.Bll.Models;
using Zenrira.Data.Model;

namespace Zenrira.Bll.Interfaces;

public interface IPartnerManager
{
    List<t_partner> List(int cegid, string text);
    t_partner Get(int cegid, int id);
    CreateResult Verify(t_partner item);
    CreateResult Save(t_partner item);
}
