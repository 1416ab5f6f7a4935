/*
 * Declares a single UI operation, SzallitoSzamlazas, that implementations carry out.
 */
namespace Zenrira.App.Services;

public interface IUIService
{
    void SzallitoSzamlazas();
}
