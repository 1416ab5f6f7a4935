/*
 * Holds filter settings as plain settable properties with no logic or checks: a company id, a date
 * range with a flag, an invoice-number range, Ev, and two further flags.
 */
namespace Syrorel.Navexp
{
    public class screen_filter
    {
        public int ceg_id { get; set; }
        public bool DateFilterActiv { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string StartSzlaSzam { get; set; }
        public string EndSzlaSzam { get; set; }
        public int Ev { get; set; }
        public bool RemoveEmptyNodes { get; set; }
        public bool PartnerCheck { get; set; }
    }
}
