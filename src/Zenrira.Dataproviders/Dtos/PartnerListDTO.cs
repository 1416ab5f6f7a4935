/*
 * Partner list row; adoszam and the address parts are annotated nullable, while the id and
 * partner_nev are not.
 */
namespace Zenrira.Dataproviders.Dtos
{
    public class PartnerListDTO
    {
        public int partner_id { get; set; }
        public string partner_nev { get; set; }
        public string? adoszam {  get; set; }
        public string? irsz { get; set; }
        public string? varos { get; set; }
        public string? utca { get; set; }

    }
}
