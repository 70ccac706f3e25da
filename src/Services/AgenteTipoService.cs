/*
 * Passes each AgenteTipos operation straight to the IAgenteTipoRepository held from the
 * constructor, with no rules of its own. Each public method catches any Exception and rethrows a
 * new Exception carrying only the original message.
 */
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Services
{
    /// <summary>
    /// Classe de serviço para acesso a camada de dados de AgenteTipo
    /// </summary>
    public class AgenteTipoService
            : IAgenteTipoService
    {
        #region [ Atributos ]

        private readonly IAgenteTipoRepository _agenteTipoRepository;

        #endregion [ Atributos ]

        #region [ Contrutores ]

        /// <summary>
        /// No null check is made here, so a null repository fails only when a method runs, and the
        /// failure then reaches the caller as a plain Exception.
        /// </summary>
        public AgenteTipoService(IAgenteTipoRepository agenteTipoRepository)
        {
            _agenteTipoRepository = agenteTipoRepository;
        }

        #endregion [ Construtores ]

        #region [ Métodos Publicos ]

        public void Incluir(AgenteTipos agenteTipo)
        {
            try
            {
                _agenteTipoRepository.Incluir(agenteTipo);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void Alterar(AgenteTipos agenteTipo)
        {
            try
            {
                _agenteTipoRepository.Alterar(agenteTipo);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void Excluir(AgenteTipos agenteTipo)
        {
            try
            {
                _agenteTipoRepository.Excluir(agenteTipo);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Only the call that produces the sequence is inside the try block. If the sequence is
        /// deferred, failures while iterating it escape untranslated.
        /// </summary>
        public System.Collections.Generic.IEnumerable<AgenteTipos> Obter()
        {
            try
            {
                return _agenteTipoRepository.Obter();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Takes an int id even though AgenteTipo_Id is decimal, so callers must convert. What a
        /// missing id yields is left to the repository.
        /// </summary>
        public AgenteTipos Obter(int id)
        {
            try
            {
                return _agenteTipoRepository.Obter(id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        #endregion [ Métodos Públicos ]
    }
}
