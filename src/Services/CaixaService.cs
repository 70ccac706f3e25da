/*
 * Reads Caixas records through the injected ICaixaRepository for a window of opening dates plus
 * agent, user and situation filters. The query is passed through unchanged, and any failure is
 * rethrown as a new base Exception holding only the original message.
 */
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Services
{
    public class CaixaService : ICaixaService
    {
        private readonly ICaixaRepository _caixaRepository;

        public CaixaService(ICaixaRepository caixaRepository)
        {
            _caixaRepository = caixaRepository;
        }



        /// <summary>
        /// situacao is nullable, so callers can leave that filter out; agente and usuario are
        /// strings passed as given.
        /// </summary>
        public IEnumerable<Caixas> Obter(DateTime dataAberturaIni, DateTime dataAberturaFin, string agente, string usuario, int? situacao)
        {
            try
            {
                return _caixaRepository.Obter(dataAberturaIni, dataAberturaFin, agente, usuario, situacao);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
