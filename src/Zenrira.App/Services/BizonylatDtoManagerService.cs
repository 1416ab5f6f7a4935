/*
 * Implements IBizonylatDtoManagerService with only an empty parameterless constructor and no
 * members of its own.
 */
using AutoMapper;
using Zenrira.App.ViewModels.Bizonylat;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;

namespace Zenrira.App.Services
{
    public class BizonylatDtoManagerService : IBizonylatDtoManagerService
    {
        public BizonylatDtoManagerService()
        {

        }

    }
}
