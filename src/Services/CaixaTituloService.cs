/*
 * Reads CaixasTitulos records through the injected ICaixaTituloRepository. It forwards the
 * generation and due date ranges, agent type, agent, and the pago and vencido flags unchanged, and
 * rethrows any failure as a base Exception with only the original message.
 */
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Services
{
    public class CaixaTituloService : ICaixaTituloService
    {
        private readonly ICaixaTituloRepository _caixaTituloRepository;

        public CaixaTituloService(ICaixaTituloRepository caixaTituloRepository)
        {
            _caixaTituloRepository = caixaTituloRepository;
        }

        /// <summary>
        /// All four date bounds and both integer flags are nullable, so any of them may be left out
        /// by the caller; how a null is treated is decided by the repository.
        /// </summary>
        public IEnumerable<CaixasTitulos> Obter(DateTime? dataGeracaoIni, DateTime? dataGeracaoFin, DateTime? dataVenctoIni, DateTime? dataVenctoFin, string agenteTipo, string agente, int? pago, int? vencido)
        {
            try
            {
                return _caixaTituloRepository.Obter(dataGeracaoIni, dataGeracaoFin, dataVenctoIni, dataVenctoFin, agenteTipo, agente, pago, vencido);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
