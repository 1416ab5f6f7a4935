namespace Zenrira.App.ViewModels;

/// <summary>
/// Each mode matches exactly one identifier kind, never both.
/// </summary>
public enum BarcodeSelectionMode
{
    CikkVonalkod,   // Cikk vonalkód csak
    Gyariszam       // Gyári szám csak
}
