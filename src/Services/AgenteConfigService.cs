/*
 * Exposes create, update, delete and read operations on agent configuration records by passing
 * each call to the injected IAgenteConfigRepository. Every method wraps its single repository call
 * in a try/catch that throws a new base Exception carrying only the caught message, so the
 * original exception type and inner details are not passed on.
 */
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Services
{
    public class AgenteConfigService : IAgenteConfigService
    {
        private readonly IAgenteConfigRepository _agenteConfigRepository;

        public AgenteConfigService(IAgenteConfigRepository agenteConfigRepository)
        {
            _agenteConfigRepository = agenteConfigRepository;
        }

        public void Incluir(AgentesConfigs configs)
        {
            try
            {
                _agenteConfigRepository.Incluir(configs);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void Alterar(AgentesConfigs configs)
        {
            try
            {
                _agenteConfigRepository.Alterar(configs);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void Excluir(AgentesConfigs configs)
        {
            try
            {
                _agenteConfigRepository.Excluir(configs);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns the full set of configurations as the repository yields them, with no filtering
        /// or ordering applied here.
        /// </summary>
        public IEnumerable<AgentesConfigs> Obter()
        {
            try
            {
                return _agenteConfigRepository.Obter();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Looks up the single configuration for one agent id; what comes back when none exists is
        /// decided by the repository.
        /// </summary>
        public AgentesConfigs Obter(int agente_id)
        {
            try
            {
                return _agenteConfigRepository.Obter(agente_id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
