/*
 * Passes each Agentes operation straight to the IAgenteRepository given to the constructor, adding
 * no rules of its own. Each method wraps its call in a try block that catches any Exception and
 * throws a new Exception built only from its message. Callers therefore lose the original
 * exception type, the inner exception and the stack trace.
 */
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Services
{
    /// <summary>
    /// Classe de serviço para acesso a camada de dados de Agente
    /// </summary>
    public class AgenteService
            : IAgenteService
    {
        #region [ Atributos ]

        private readonly IAgenteRepository _agenteRepository;

        #endregion [ Atributos ]

        #region [ Contrutores ]

        /// <summary>
        /// The repository is stored without a null check. A null one surfaces on first use as a
        /// NullReferenceException, which the method's catch turns into a plain Exception.
        /// </summary>
        public AgenteService(IAgenteRepository agenteRepository)
        {
            _agenteRepository = agenteRepository;
        }

        #endregion [ Construtores ]

        #region [ Métodos Publicos ]

        public void Incluir(Agentes agente)
        {
            try
            {
                _agenteRepository.Incluir(agente);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void Alterar(Agentes agente)
        {
            try
            {
                _agenteRepository.Alterar(agente);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void Excluir(Agentes agente)
        {
            try
            {
                _agenteRepository.Excluir(agente);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// If the repository returns a deferred sequence, errors during enumeration happen in the
        /// caller, outside this try block.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Agentes> Obter()
        {
            try
            {
                return _agenteRepository.Obter();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public Agentes Obter(int id)
        {
            try
            {
                return _agenteRepository.Obter(id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        #endregion [ Métodos Públicos ]
    }
}
