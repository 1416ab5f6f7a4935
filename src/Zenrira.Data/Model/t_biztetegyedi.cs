/*
 * Quantity for each gyariszam on a t_bizfej item; its composite key comes from SyrorelContext.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zenrira.Data.Model;

public class t_biztetegyedi
{
    public int bizfej_id { get; set; }

    public int cikk_id { get; set; }

    [StringLength(30)]
    public string gyariszam { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal mennyiseg { get; set; }
}
