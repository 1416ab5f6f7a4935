/*
 * Maps between t_raktar rows and RaktarDto with AutoMapper, and every method filters or stamps
 * ceg_id, so each call stays within one ceg. Create and Update call SaveChanges at once. Delete
 * wraps its lookup and removal in an explicit database transaction, which is rolled back and the
 * exception rethrown on any failure.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Zenrira.Data.Model;
using AutoMapper;
using Zenrira.Dataproviders.Interfaces;
using Zenrira.Dataproviders.Dtos;

namespace Zenrira.Dataproviders.Dataproviders
{
    public class RaktarDataprovider : IRaktarDataprovider
    {
        private readonly SyrorelContext _context;
        private readonly IMapper _mapper;

        public RaktarDataprovider(SyrorelContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }
        public IEnumerable<RaktarDto> GetAll(int cegId)
        {
            var raktar = _context.t_raktar.Where(p => p.ceg_id == cegId).ToList();
            // The list is materialised before mapping, and an unknown cegId maps to an empty
            // sequence.
            return _mapper.Map<IEnumerable<t_raktar>, IEnumerable<RaktarDto>>(raktar);
        }

        public RaktarDto GetById(int cegid, int id)
        {
            // Both id and cegid must match, and SingleOrDefault throws if more than one row does.
            var raktar = _context.t_raktar.SingleOrDefault(p => p.raktar_id == id && p.ceg_id == cegid);
            return _mapper.Map<t_raktar, RaktarDto>(raktar);
        }

        public int Create(int cegid, RaktarDto raktarDto)
        {
            var raktar = _mapper.Map<RaktarDto, t_raktar>(raktarDto);
            // ceg_id comes from the parameter, not the DTO. raktar_id is read after SaveChanges,
            // so any key the database assigned on insert is what gets returned.
            raktar.ceg_id = cegid;
            _context.t_raktar.Add(raktar);
            _context.SaveChanges();
            return raktar.raktar_id;
        }

        public bool Update(int cegid, RaktarDto raktarDto)
        {
            // Looks up the tracked row by Raktar_Id within cegid and returns false instead of
            // throwing when none matches, for example when the id belongs to another ceg.
            var dbraktar = _context.t_raktar.SingleOrDefault(p => p.raktar_id == raktarDto.Raktar_Id && p.ceg_id == cegid);
            if (dbraktar == null)
                return false;

            // Copies the DTO onto the tracked entity in place, so EF Core sees the changed values
            // when it saves.
            _mapper.Map(raktarDto, dbraktar);
            _context.t_raktar.Update(dbraktar);
            _context.SaveChanges();
            return true;
        }

        public bool Delete(int cegid, int id)
        {

            // On the false path the transaction is disposed without Commit, which rolls it back;
            // nothing has been written by then.
            using (var transaction = _context.Database.BeginTransaction())
            {
                try
                {
                    var raktar = _context.t_raktar.SingleOrDefault(p => p.raktar_id == id && p.ceg_id == cegid);

                    if (raktar == null)
                        return false;

                    _context.t_raktar.Remove(raktar);
                    _context.SaveChanges();
                    transaction.Commit();
                    return true;

                }
                catch (Exception)
                {
                    transaction.Rollback();
                    throw;
                }
            }
        }
    }

}
