/*
 * Empty class with a parameterless constructor; it holds no state and exposes no members.
 */
using Microsoft.Extensions.DependencyInjection;
using Zenrira.App.Services;
using Zenrira.App.Pages;
using Zenrira.Dataproviders.Interfaces;

namespace Zenrira.App.ViewModels.Bizonylat
{
    public class BizonylatViewModel
    {
        public BizonylatViewModel()
        {

        }
    }
   
}
