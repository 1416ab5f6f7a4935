/*
 * Entity for a to-do text of one company; letrehozva is required, while hatarido, kesz and torolve
 * are nullable times that stay null until a deadline, completion or deletion is recorded.
 */
using System.ComponentModel.DataAnnotations;

namespace Zenrira.Data.Model;

/// <summary>
/// To-do entry of a company.
/// </summary>
public class t_teendo
{
    [Key]
    public int teendo_id { get; set; }

    public int ceg_id { get; set; }

    public string teendo { get; set; }

    public DateTime letrehozva { get; set; }

    public DateTime? hatarido { get; set; }

    public DateTime? kesz { get; set; }

    public DateTime? torolve { get; set; }
}
