/*
 * Row keyed in SyrorelContext by (ceg_id, ar_kod), with ar_kod limited to one character.
 */
using System.ComponentModel.DataAnnotations;

namespace Zenrira.Data.Model;

public class t_arnev
{
    public int ceg_id { get; set; }

    [StringLength(1)]
    public string ar_kod { get; set; }

    [StringLength(30)]
    public string ar_nev { get; set; }
}
