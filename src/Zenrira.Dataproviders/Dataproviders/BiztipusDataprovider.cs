/*
 * Looks up a company's business types by code through a per-company list cached in memory for one
 * minute, and lists them as a code-to-name dictionary read straight from the database.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Interfaces;

namespace Zenrira.Dataproviders.Dataproviders;

public class BiztipusDataprovider : BaseDataprovider, IBiztipusDataprovider
{
    private readonly SyrorelContext _context;
    private readonly IMemoryCache _memoryCache;
    private const string biztipus_cachekey = "biztip-";

    public BiztipusDataprovider(SyrorelContext context, IMemoryCache memoryCache)
    {
        _context = context;
        _memoryCache = memoryCache;
    }

    public t_biztipus? Get(int cegid, string syscode)
    {
        // Each company gets its own cache entry, so company 5 is stored under the prefix followed
        // by 5.
        string cachekey = biztipus_cachekey + cegid;

        if (!_memoryCache.TryGetValue(cachekey, out List<t_biztipus>? biztipusok))
        {
            // All of the company's types are loaded at once, so later codes for the same company
            // are served from the cache until the minute expires.
            biztipusok = _context.t_biztipus.Where(bt => bt.ceg_id == cegid).AsNoTracking().ToList();
            _memoryCache.Set(cachekey!, biztipusok, new MemoryCacheEntryOptions()
            {
                AbsoluteExpirationRelativeToNow = TimeSpan.FromMinutes(1)
            });
        }

        if (biztipusok is not null)
            return biztipusok.FirstOrDefault(p => p.biztipus == syscode && p.ceg_id == cegid);

        return null;
    }

    public Dictionary<string, string> List(int cegid)
    {
        var biztipusok = _context.t_biztipus.Where(p => p.ceg_id == cegid).ToList();

        // This list bypasses the cache, so it shows changes at once; a code repeated within one
        // company makes ToDictionary throw.
        return biztipusok.ToDictionary(bt => bt.biztipus, bt => bt.megnevezes)!;
    }
}
