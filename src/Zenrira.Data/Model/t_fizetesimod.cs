using System.ComponentModel.DataAnnotations;

namespace Zenrira.Data.Model;

/// <summary>
/// Payment method of a company; tipus decides cash rounding and settlement.
/// </summary>
public class t_fizetesimod
{
    [Key]
    public int fizetesimod_id { get; set; }

    public int ceg_id { get; set; }

    [Required]
    [StringLength(32)]
    public string fizetesimod_nev { get; set; }

    public FizetesimodTipus tipus { get; set; }

    public short napok { get; set; }

    public bool aktiv { get; set; }

    public bool torolve { get; set; }
}
