/*
 * Entity for a partner of one company that holds three addresses: the plain one, the billing one
 * under the szla prefix, and one split into NAV fields from nav_irsz to nav_ajto, each up to 100
 * characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zenrira.Data.Model;

/// <summary>
/// Partner (customer or supplier) of a company; soft-deleted rows are hidden by the query filter in SyrorelContext.
/// </summary>
public class t_partner
{
    [Key]
    public int partner_id { get; set; }

    public int ceg_id { get; set; }

    [StringLength(10)]
    public string ugyfelkod { get; set; }

    [Required]
    [StringLength(64)]
    public string partner_nev { get; set; }

    [StringLength(10)]
    public string irsz { get; set; }

    [StringLength(32)]
    public string varos { get; set; }

    [StringLength(64)]
    public string utca { get; set; }

    /// <summary>
    /// The document text search matches this column: searching 33333333 finds the delivery note of
    /// the partner whose tax number is 33333333-1-41.
    /// </summary>
    [StringLength(32)]
    public string adoszam { get; set; }

    [StringLength(32)]
    public string euadoszam { get; set; }

    [StringLength(32)]
    public string cegjszam { get; set; }

    [StringLength(32)]
    public string bankszamla { get; set; }

    [StringLength(32)]
    public string telefon { get; set; }

    [StringLength(20)]
    public string vonalkod { get; set; }

    [StringLength(64)]
    public string szlanev { get; set; }

    [StringLength(10)]
    public string szlairsz { get; set; }

    [StringLength(32)]
    public string szlavaros { get; set; }

    [StringLength(64)]
    public string szlautca { get; set; }

    [StringLength(100)]
    public string nav_irsz { get; set; }

    [StringLength(100)]
    public string nav_telepules { get; set; }

    [StringLength(100)]
    public string nav_kerulet { get; set; }

    [StringLength(100)]
    public string nav_kozterulet_neve { get; set; }

    [StringLength(100)]
    public string nav_kozterulet_jellege { get; set; }

    [StringLength(100)]
    public string nav_hazszam { get; set; }

    [StringLength(100)]
    public string nav_epulet { get; set; }

    [StringLength(100)]
    public string nav_lepcsohaz { get; set; }

    [StringLength(100)]
    public string nav_szint { get; set; }

    [StringLength(100)]
    public string nav_ajto { get; set; }

    /// <summary>
    /// fizetesimod_id and partnercsoport_id are plain nullable ids with no navigation property
    /// here.
    /// </summary>
    public int? fizetesimod_id { get; set; }

    public int? partnercsoport_id { get; set; }

    [StringLength(1)]
    public string ar_kod { get; set; }

    /// <summary>
    /// decimal(4, 2) holds at most 99.99.
    /// </summary>
    [Column(TypeName = "decimal(4, 2)")]
    public decimal? kedvezmeny { get; set; }

    [Column(TypeName = "decimal(15, 4)")]
    public decimal? hitelwarning { get; set; }

    [Column(TypeName = "decimal(15, 4)")]
    public decimal? hiteldeny { get; set; }

    /// <summary>
    /// Customer and supplier are two separate flags, so one partner can be both, or neither.
    /// </summary>
    public bool tip_vevo { get; set; }

    public bool tip_szall { get; set; }

    public int vatstatus { get; set; }

    [StringLength(200)]
    public string belso_megjegyzes { get; set; }

    public bool aktiv { get; set; }

    public bool torolve { get; set; }
}
