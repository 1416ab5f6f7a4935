/*
 * Fifteen entities reference ceg_id through foreign keys that never cascade deletes.
 */
namespace Zenrira.Data.Model;

using System.ComponentModel.DataAnnotations;

public class t_ceg
{
    [Key]
    public int ceg_id { get; set; }

    [StringLength(100)]
    public string ceg_nev { get; set; }

    public bool aktiv { get; set; }

    public bool torolve { get; set; }
}
