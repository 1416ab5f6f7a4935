/*
 * A price-level code paired with its display name.
 */
namespace Zenrira.Bll.Dto
{
    public class ArnevDto
    {
        public string kod { get; set; }
        public string nev { get; set; }
    }
}
