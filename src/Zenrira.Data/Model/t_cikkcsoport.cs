/*
 * Entity for an item group of one company: a required name of at most 32 characters, with separate
 * active and soft-delete flags.
 */
using System.ComponentModel.DataAnnotations;

namespace Zenrira.Data.Model;

/// <summary>
/// Item group of a company.
/// </summary>
public class t_cikkcsoport
{
    [Key]
    public int cikkcsoport_id { get; set; }

    public int ceg_id { get; set; }

    [Required]
    [StringLength(32)]
    public string cikkcsoport_nev { get; set; }

    public bool aktiv { get; set; }

    public bool torolve { get; set; }
}
