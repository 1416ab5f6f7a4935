using System.ComponentModel.DataAnnotations;

namespace Zenrira.Data.Model;

/// <summary>
/// One setting of a company by name; the composite key is set in SyrorelContext.
/// </summary>
public class t_systempref
{
    public int ceg_id { get; set; }

    [StringLength(30)]
    public string keyname { get; set; }

    [StringLength(60)]
    public string stringvalue { get; set; }

    public int? intvalue { get; set; }

    public bool? boolvalue { get; set; }
}
