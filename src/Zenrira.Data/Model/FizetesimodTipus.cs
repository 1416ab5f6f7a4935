/*
 * Defines a three-member enum whose implicit values run from 0 to 2.
 */
namespace Zenrira.Data.Model;

public enum FizetesimodTipus
{
    /// <summary>
    /// Keszpenzes is 0, so default or unset values hold it.
    /// </summary>
    Keszpenzes,
    Atutalasos,
    Bankkartya
}
