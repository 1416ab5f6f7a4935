using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zenrira.Data.Model;

/// <summary>
/// Serial number counted at a stock-taking; the composite key is set in SyrorelContext.
/// </summary>
public class t_leltartetegyedi
{
    public int leltarfej_id { get; set; }

    public int cikk_id { get; set; }

    [StringLength(30)]
    public string gyariszam { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal mennyiseg { get; set; }
}
