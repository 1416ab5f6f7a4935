using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Zenrira.Data.Model;

public class t_biztipus
{
    /// <summary>
    /// Two [Key] attributes alone don't form a composite key in EF Core; HasKey in SyrorelContext
    /// defines it, with biztipus first.
    /// </summary>
    [Key]
    public int ceg_id { get; set; }

    [Key]
    [Required()]
    [StringLength(16)]
    public string biztipus { get; set; }

    public short keszlethatas { get; set; }

    public bool kelt { get; set; }

    public bool telj { get; set; }

    public bool fizhat { get; set; }

    public bool kiegyen { get; set; }

    public bool fizmod { get; set; }

    public bool szigoru { get; set; }

    [StringLength(16)]
    public string szam_id { get; set; }

    [StringLength(16)]
    public string kapcsolodo { get; set; }

    public bool tonav { get; set; }

    public string nyomtatasfejlec { get; set; }

    public string megnevezes { get; set; }
}
