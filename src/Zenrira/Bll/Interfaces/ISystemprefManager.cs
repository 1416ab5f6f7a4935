/*
 * Contract to load and store a SystemprefDto per integer cegid.
 */
using Zenrira.Bll.Dto;
namespace Zenrira.Bll.Interfaces;

public interface ISystemprefManager
{
    SystemprefDto Get(int cegid);
    void Save(int cegid, SystemprefDto dto);
}
