/*
 * Declares the t_bizfej reads and writes: filtered listings into BizonylatListDto, loading one
 * t_bizfej together with its t_biztet and t_biztetegyedi rows, and updates keyed by cegid and
 * bizfejid. Most members take cegid first, but GetTetelek and GetEgyediTetelek take only bizfejid.
 */
using System;
using Zenrira.Core.Models;
using Zenrira.Data.Model;
using Zenrira.Bll.Dto;
using Zenrira.Dataproviders.Dtos;

namespace Zenrira.Dataproviders.Interfaces
{
    public interface IBizonylatDataprovider : IBaseDataprovider
    {
        List<BizonylatListDto> List(int cegid, BizonylatSearchParam param);
        List<BizonylatListDto> ListUtalasos(int cegid, BizonylatSearchParam param);
        List<BizonylatListDto> ListKapcsolhatoSzallito(int cegid,int partnerid, string? searchText = null);
        t_bizfej Get(int cegid, int bizfejid);
        List<t_biztet> GetTetelek( int bizfejid);
        List<t_biztetegyedi> GetEgyediTetelek( int bizfejid);
        KapcsolodoBizonylatInformacio GetBizonylatTetelekByIDs(int cegid, List<int> bizfejid);
        void SetStornoData(int cegid ,int prevbizfejid, int bizfejid, string bizszam );
        void Kiegyenlit(int cegid, int bizfejid, decimal ertek, DateTime? kiegydatum);
        void SetBeszerzesiArFromBizonylat(int cegid, int bizfejid);
        List<BiztetForArazasDto> GetLast10BeszerzesForArazas(int cegid, int cikkid);
    }
}
