/*
 * Passes reads and inserts of AdiqTransacao records straight to the injected repository and adds
 * no logic of its own. Both methods catch any failure and throw a new base Exception that holds
 * only the original message, with no inner exception, so callers never see the original exception
 * type.
 */
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Services
{
    public class AdiqTransacaoService : IAdiqTransacaoService
    {
        private readonly IAdiqTransacaoRepository _adiqTransacaoRepository;

        public AdiqTransacaoService(IAdiqTransacaoRepository adiqTransacaoRepository)
        {
            _adiqTransacaoRepository = adiqTransacaoRepository;
        }

        public void Incluir(AdiqTransacao adiqTransacao)
        {
            try
            {
                _adiqTransacaoRepository.Incluir(adiqTransacao);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns whatever the repository yields for the date range and the integer conciliado
        /// filter; how the bounds and the flag are applied is decided by the repository.
        /// </summary>
        public IEnumerable<AdiqTransacao> Obter(DateTime dataIni, DateTime dataFin, int conciliado)
        {
            try
            {
                return _adiqTransacaoRepository.Obter(dataIni, dataFin, conciliado);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
