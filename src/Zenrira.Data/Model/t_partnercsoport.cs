/*
 * Entity for a partner group of one company: a required name of at most 32 characters, with
 * separate active and soft-delete flags.
 */
using System.ComponentModel.DataAnnotations;

namespace Zenrira.Data.Model;

/// <summary>
/// Partner group of a company.
/// </summary>
public class t_partnercsoport
{
    [Key]
    public int partnercsoport_id { get; set; }

    public int ceg_id { get; set; }

    [Required]
    [StringLength(32)]
    public string partnercsoport_nev { get; set; }

    public bool aktiv { get; set; }

    public bool torolve { get; set; }
}
