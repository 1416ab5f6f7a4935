/*
 * Declares the operations of a bizonylat manager, nearly all scoped by a cegid and built around
 * BizonylatDto: search listing, retrieval, verification and saving, plus storno, kiegyenlites,
 * copying and additions to a DTO that already exists.
 */
using Zenrira.Bll.Dto;
using Zenrira.Bll.Models;
using Zenrira.Core.Models;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Dtos;

namespace Zenrira.Bll.Interfaces;

public interface IBizonylatManager
{
    List<BizonylatListDto> List(int cegid, BizonylatSearchParam searchParam);
    BizonylatDto Get(int cegid, int bizonylatid);
    /// <summary>
    /// Unlike the other members, this takes no cegid, only the DTO and a kpFizetes flag.
    /// </summary>
    CreateResult Verify(BizonylatDto biz, bool kpFizetes);
    CreateResult Save(int cegid, BizonylatDto biz);
    List<string> IsEditable(int cegid, int bizonylatid);
    void AddVonalkod(int cegid, BizonylatDto biz, string vonalkod);
    void AddKapcsolodoBizonylat(int cegid, BizonylatDto biz, List<int> forrasBizonylatok);
    OperationResult BizonylatStorno(int cegid, BizonylatStornoParam param);
    bool BizonylatKiegyenlites(int cegid, BizonylatKiegyenlitesParam param);
    void SetBeszerzesiArFromBizonylat(int cegid, int bizfejid);
    void BizonylatCopy(int cegid, BizonylatDto biz, int bizfejid);
}
