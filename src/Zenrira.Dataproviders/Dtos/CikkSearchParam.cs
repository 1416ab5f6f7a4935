/*
 * Carries the search text and the inactive-visibility flag for a cikk search.
 */
namespace Zenrira.Dataproviders.Dtos
{
    public class CikkSearchParam
    {
        public string searchtext { get; set; }
        public bool showinactive {  get; set; }
    }
}
