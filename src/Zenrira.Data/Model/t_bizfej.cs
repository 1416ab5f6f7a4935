/*
 * Parent row that t_biztet and t_biztetegyedi rows reference through bizfej_id. Partner, address
 * and bank details, the totals and the settlement amounts are all stored as columns of this row.
 * SyrorelContext links it to t_ceg, to t_biztipus through (biztipus, ceg_id) and to t_partner.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Zenrira.Data.Model;

public class t_bizfej
{
    /// <summary>
    /// A single int key, so SQL Server generates it on insert; it is 0 until SaveChanges fills it
    /// in.
    /// </summary>
    [Key]
    public int bizfej_id { get; set; }

    public int ceg_id { get; set; }

    public string biztipus { get; set; }

    [StringLength(32)]
    public string bizszam { get; set; }

    public bool draft { get; set; }

    public short keszlethatas { get; set; }

    /// <summary>
    /// smalldatetime keeps only minutes, so 10:15:31 is stored as 10:16, and values outside its
    /// year range of 1900 to 2079 fail on save.
    /// </summary>
    [Column(TypeName = "smalldatetime")]
    public DateTime kelt { get; set; }

    [Column(TypeName = "smalldatetime")]
    public DateTime? teljdatum { get; set; }

    [Column(TypeName = "smalldatetime")]
    public DateTime? fizhat { get; set; }

    [Column(TypeName = "smalldatetime")]
    public DateTime? kiegyen { get; set; }

    public int? fizetesimod_id { get; set; }

    [StringLength(32)]
    public string fizetesimod_nev { get; set; }

    public FizetesimodTipus? fizetesimod_tipus { get; set; }

    public int partner_id { get; set; }

    [StringLength(64)]
    public string partner_nev { get; set; }

    [StringLength(500)]
    public string megjegyzes { get; set; }

    [StringLength(10)]
    public string irsz { get; set; }

    [StringLength(32)]
    public string varos { get; set; }

    [StringLength(64)]
    public string utca { get; set; }

    [StringLength(20)]
    public string adoszam { get; set; }

    [StringLength(32)]
    public string cegjszam { get; set; }

    [StringLength(32)]
    public string bankszamla { get; set; }

    /// <summary>
    /// decimal(19, 4) keeps four decimal places and up to 15 digits before the point.
    /// </summary>
    [Column(TypeName = "decimal(19, 4)")]
    public decimal nettoertek { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal afaertek { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal bruttoertek { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal fizetendo { get; set; }

    [Column(TypeName = "decimal(19, 4)")]
    public decimal kiegyenlitve { get; set; }

    [StringLength(64)]
    public string forrasbizszamok { get; set; }

    /// <summary>
    /// No foreign key is configured for kapcsbizfej_id, stnextbizfej_id or stprevbizfej_id, so the
    /// database does not check that they name an existing header.
    /// </summary>
    public int? kapcsbizfej_id { get; set; }

    [StringLength(32)]
    public string kapcsbizszam { get; set; }

    public int? stnextbizfej_id { get; set; }

    [StringLength(32)]
    public string stnextbizszam { get; set; }

    public int? stprevbizfej_id { get; set; }

    [StringLength(32)]
    public string stprevbizszam { get; set; }

    public bool tonav { get; set; }

    [StringLength(100)]
    public string navtranid { get; set; }

    [StringLength(32)]
    public string navresponse { get; set; }

    [StringLength(32)]
    public string nullasafa { get; set; }

    public int? modprevbiz { get; set; }
}
