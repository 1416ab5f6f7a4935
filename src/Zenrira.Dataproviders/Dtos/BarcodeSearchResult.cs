/*
 * Pairs a found t_cikk with an optional t_keszletegyedi record.
 */
using Zenrira.Data.Model;

namespace Zenrira.Dataproviders.Dtos
{
    public class BarcodeSearchResult
    {
        public t_cikk Cikk {  get; set; }
        public t_keszletegyedi? Keszletegyedi { get; set; }
    }
}
