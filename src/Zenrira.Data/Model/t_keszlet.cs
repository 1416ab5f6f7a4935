using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zenrira.Data.Model;

/// <summary>
/// Stock of an item in a warehouse; the composite key is set in SyrorelContext.
/// </summary>
public class t_keszlet
{
    public int raktar_id { get; set; }

    public int cikk_id { get; set; }

    public int ceg_id { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal mennyiseg { get; set; }
}
