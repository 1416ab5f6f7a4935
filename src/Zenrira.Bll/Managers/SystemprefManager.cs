/*
 * Maps a company's t_systempref rows onto SystemprefDto by reflection, pairing each public
 * property with the row whose keyname equals the property name. Only string and bool properties
 * are supported; a missing row or any other property type throws. Get serves from IMemoryCache
 * when possible and otherwise loads the rows and caches the result. Save writes the properties
 * back through tracked entities, calls SaveChanges and then replaces the cached entry.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Zenrira.Bll.Dto;
using Zenrira.Bll.Interfaces;
using Zenrira.Data.Model;
using System.Reflection;

namespace Zenrira.Bll.Managers
{
    public class SystemprefManager : ISystemprefManager
    {
        /// <summary>
        /// Prefix of the per-company cache key; company 3 is cached under systempref-3.
        /// </summary>
        private const string systemprefcachekey = "systempref-";

        private readonly SyrorelContext _context;
        private readonly IMemoryCache _memoryCache;

        public SystemprefManager(SyrorelContext context, IMemoryCache memoryCache)
        {
            _context = context;
            _memoryCache = memoryCache;
        }

        /// <summary>
        /// Every caller asking for the same company receives the same cached object until it is
        /// replaced.
        /// </summary>
        public SystemprefDto Get(int cegid)
        {
            if (_memoryCache.TryGetValue(systemprefcachekey + cegid.ToString(), out object cached))
            {

                // A cached entry of another type is ignored and overwritten by a fresh load.
                if (cached is SystemprefDto systemPref)
                {
                    return systemPref;
                }
            }
            // The rows are only read here, so AsNoTracking keeps them out of the context's change
            // tracking.
            List<t_systempref> prefs = _context.t_systempref.AsNoTracking().Where(o => o.ceg_id == cegid).ToList();
            SystemprefDto dto = new SystemprefDto();

            PropertyInfo[] props = dto.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (var prop in props)
            {
                // Types are compared by their CLR name, so only non-nullable string and bool
                // match; a bool? property reports Nullable`1 and throws.
                if (prop.PropertyType.Name == "String")
                {
                    // Key names are matched exactly, including case. With duplicate rows the first
                    // one wins, and a missing row aborts the whole load without caching anything.
                    t_systempref s = prefs.FirstOrDefault(k => k.keyname == prop.Name);
                    if (s != null)
                    {
                        prop.SetValue(dto, s.stringvalue);
                    }
                    else
                    {
                        throw new Exception("rendszer paraméter nem található:" + prop.Name);
                    }
                }
                else if (prop.PropertyType.Name == "Boolean")
                {
                    t_systempref s = prefs.FirstOrDefault(k => k.keyname == prop.Name);
                    if (s != null)
                    {
                        prop.SetValue(dto, s.boolvalue);
                    }
                    else
                    {
                        throw new Exception("rendszer paraméter nem található:" + prop.Name);
                    }
                }
                else
                {
                    throw new Exception("uj tipus amit nem tudunk feldolgozni:" + prop.PropertyType.Name);
                }

            }
            // No expiration options are given, so the entry stays until it is evicted or Save
            // overwrites it.
            _memoryCache.Set<SystemprefDto>(systemprefcachekey + cegid.ToString(), dto);
            return dto;
        }

        /// <summary>
        /// Loads the rows with tracking, so the values assigned to stringvalue and boolvalue are
        /// persisted by SaveChanges. A missing row or unsupported type throws before SaveChanges,
        /// so nothing is written and the cache keeps the old dto. After a successful save, the
        /// passed dto object itself becomes the cached value.
        /// </summary>
        public void Save(int cegid, SystemprefDto dto)
        {
            List<t_systempref> prefs = _context.t_systempref.Where(o => o.ceg_id == cegid).ToList();
            PropertyInfo[] props = dto.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (var prop in props)
            {
                if (prop.PropertyType.Name == "String")
                {
                    t_systempref s = prefs.FirstOrDefault(k => k.keyname == prop.Name);
                    if (s != null)
                    {
                        s.stringvalue = (string)prop.GetValue(dto);
                    }
                    else
                    {
                        throw new Exception("rendszer paraméter nem található:" + prop.Name);
                    }
                }
                else if (prop.PropertyType.Name == "Boolean")
                {
                    t_systempref s = prefs.FirstOrDefault(k => k.keyname == prop.Name);
                    if (s != null)
                    {
                        s.boolvalue = (bool)prop.GetValue(dto);
                    }
                    else
                    {
                        throw new Exception("rendszer paraméter nem található:" + prop.Name);
                    }
                }
                else
                {
                    throw new Exception("uj tipus amit nem tudunk feldolgozni:" + prop.PropertyType.Name);
                }
            }
            _context.SaveChanges();
            _memoryCache.Set<SystemprefDto>(systemprefcachekey + cegid.ToString(), dto);
        }
    }
}
