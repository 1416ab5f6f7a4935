/*
 * Registers PrintManager as the scoped IPrintManager, so each dependency-injection scope gets one
 * instance.
 */
using Microsoft.Extensions.DependencyInjection;
using Zenrira.Document.Interfaces;
using Zenrira.Document.Managers;

namespace Zenrira.Document
{
 public class DependencyRegister
 {
    public static void Register(IServiceCollection services)
    {
      services
        .AddScoped<IPrintManager ,PrintManager>();
    }
  }
}
