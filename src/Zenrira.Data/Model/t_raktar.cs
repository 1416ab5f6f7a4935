/*
 * Entity for a named warehouse of one company, with separate active and soft-delete flags.
 */
using System.ComponentModel.DataAnnotations;

namespace Zenrira.Data.Model;

/// <summary>
/// Warehouse of a company.
/// </summary>
public class t_raktar
{
    [Key]
    public int raktar_id { get; set; }

    public int ceg_id { get; set; }

    [Required]
    [StringLength(32)]
    public string raktar_nev { get; set; }

    public bool aktiv { get; set; }

    public bool torolve { get; set; }
}
