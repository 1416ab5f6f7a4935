using System.ComponentModel.DataAnnotations;

namespace Zenrira.Data.Model;

/// <summary>
/// Document numbering of a company: prefix, last number and postfix; the composite key is set in SyrorelContext.
/// </summary>
public class t_szam
{
    [StringLength(16)]
    public string szam_id { get; set; }

    public int ceg_id { get; set; }

    [StringLength(16)]
    public string prefix { get; set; }

    public int utolsoszam { get; set; }

    [StringLength(16)]
    public string postfix { get; set; }

    [StringLength(16)]
    public byte padzero { get; set; }
}
