/*
 * Line item that belongs to a t_bizfej row through bizfej_id and refers to a t_cikk row. Both
 * foreign keys are configured in SyrorelContext, while raktar_id has none.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zenrira.Data.Model;

public class t_biztet
{
    [Key]
    public int biztet_id { get; set; }

    public int bizfej_id { get; set; }

    public int cikk_id { get; set; }

    [StringLength(32)]
    public string cikkszam { get; set; }

    [StringLength(64)]
    public string megnevezes { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal mennyiseg { get; set; }

    [StringLength(10)]
    public string megyseg { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal egysegar { get; set; }

    /// <summary>
    /// numeric(9, 4) holds at most 99999.9999; larger values fail on save.
    /// </summary>
    [Column(TypeName = "numeric(9, 4)")]
    public decimal kedvezmeny { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal eladar { get; set; }

    /// <summary>
    /// A byte, so only whole values from 0 to 255 fit.
    /// </summary>
    public byte afakulcs { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal nettoertek { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal afaertek { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal bruttoertek { get; set; }

    public int? raktar_id { get; set; }

    [StringLength(100)]
    public string egyebinfo { get; set; }
}
