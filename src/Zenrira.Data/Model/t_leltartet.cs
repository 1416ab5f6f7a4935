/*
 * Entity for one counted line: an item and its counted quantity as decimal(19, 4), tied to its
 * stock-count header by leltarfej_id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zenrira.Data.Model;

/// <summary>
/// Stock-taking line.
/// </summary>
public class t_leltartet
{
    [Key]
    public int leltartet_id { get; set; }

    public int leltarfej_id { get; set; }

    public int cikk_id { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal mennyiseg { get; set; }
}
