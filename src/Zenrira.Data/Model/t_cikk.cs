/*
 * Entity for one item row of a company, mapped by data annotations: cikk_id is the key, text
 * columns carry their length limits, and all price and stock-bound columns are decimal(19, 4).
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zenrira.Data.Model;

/// <summary>
/// Item (article) of a company; soft-deleted rows are hidden by the query filter in SyrorelContext.
/// </summary>
public class t_cikk
{
    [Key]
    public int cikk_id { get; set; }

    public int ceg_id { get; set; }

    [Required]
    [StringLength(64)]
    public string cikk_nev { get; set; }

    [StringLength(32)]
    public string cikkszam { get; set; }

    [StringLength(16)]
    public string termekkod { get; set; }

    [StringLength(64)]
    public string vonalkod { get; set; }

    public bool aktiv { get; set; }

    /// <summary>
    /// This flag is kept separate from aktiv, so an item can be inactive without being deleted.
    /// </summary>
    public bool torolve { get; set; }

    /// <summary>
    /// VAT rate as a whole percent in a byte; the tests create an item with afakulcs 5.
    /// </summary>
    public byte afakulcs { get; set; }

    public int? csoport1 { get; set; }

    public int? csoport2 { get; set; }

    public byte tipus { get; set; }

    [StringLength(10)]
    public string megyseg { get; set; }

    [StringLength(16)]
    public string itj { get; set; }

    [StringLength(16)]
    public string bto { get; set; }

    [StringLength(16)]
    public string vtsz { get; set; }

    /// <summary>
    /// Null until a purchase price is set; the price test expects it to stay null after an incoming
    /// invoice is saved and to be 640 only after SetBeszerzesiArFromBizonylat.
    /// </summary>
    [Column(TypeName = "decimal(19, 4)")]
    public decimal? beszar { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal? ar1 { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal? ar2 { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal? ar3 { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal? ar4 { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal? ar5 { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal? kiskerar { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal? nagykerar { get; set; }

    /// <summary>
    /// Unlike the other amounts this one is not nullable, so a new item has 0 here.
    /// </summary>
    [Column(TypeName = "decimal(19, 4)")]
    public decimal termekdij { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal? minkeszlet { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal? maxkeszlet { get; set; }

    public byte? arlistan { get; set; }

    public byte? keszleten { get; set; }

    public int? garancia { get; set; }

    [StringLength(500)]
    public string megjegyzes { get; set; }

    /// <summary>
    /// Marks an item kept by serial number; the serial test buys two units as SN-1 and SN-2 and
    /// sells one by its serial.
    /// </summary>
    public bool egyedi { get; set; }
}
