/*
 * Entity for a stock count of one warehouse on one date, numbered by sorszam; javito_bizfej_id and
 * javito_bizonylat_szama are nullable and stay empty until a document is attached.
 */
using System.ComponentModel.DataAnnotations;

namespace Zenrira.Data.Model;

/// <summary>
/// Stock-taking header.
/// </summary>
public class t_leltarfej
{
    [Key]
    public int leltarfej_id { get; set; }

    public int ceg_id { get; set; }

    public int raktar_id { get; set; }

    public DateTime datum { get; set; }

    [StringLength(30)]
    public string sorszam { get; set; }

    public int? javito_bizfej_id { get; set; }

    [StringLength(30)]
    public string javito_bizonylat_szama { get; set; }
}
