/*
 * Maintains agent user records through the injected IAgenteUsuarioRepository. Include, alter and
 * delete pass the entity through unchanged, and the lookups fetch users all at once, by agent, by
 * user id, or by a single document, phone or email value. No method validates or transforms its
 * arguments. Each method makes exactly one repository call inside a try/catch that rethrows any
 * failure as a new base Exception with the same message.
 */
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Services
{
    public class AgenteUsuarioService : IAgenteUsuarioService
    {
        private readonly IAgenteUsuarioRepository _agenteUsuarioRepository;

        public AgenteUsuarioService(IAgenteUsuarioRepository agenteUsuarioRepository)
        {
            _agenteUsuarioRepository = agenteUsuarioRepository;
        }

        public void Incluir(AgenteUsuarios usuario)
        {
            try
            {
                _agenteUsuarioRepository.Incluir(usuario);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void Alterar(AgenteUsuarios usuario)
        {
            try
            {
                _agenteUsuarioRepository.Alterar(usuario);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void Excluir(AgenteUsuarios usuario)
        {
            try
            {
                _agenteUsuarioRepository.Excluir(usuario);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Lists every agent user without restricting to an agent, unlike ObterByAgente below.
        /// </summary>
        public IEnumerable<AgenteUsuarios> ObterAll()
        {
            try
            {
                return _agenteUsuarioRepository.ObterAll();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns the users belonging to one agent id, so the result may hold several users.
        /// </summary>
        public IEnumerable<AgenteUsuarios> ObterByAgente(int agente_id)
        {
            try
            {
                return _agenteUsuarioRepository.ObterByAgente(agente_id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public AgenteUsuarios Obter(int usuario_id)
        {
            try
            {
                return _agenteUsuarioRepository.Obter(usuario_id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// This lookup and the two below each return a single user for one identifying string. The
        /// string goes to the repository exactly as received, with no trimming or reformatting of
        /// the document number, phone or email.
        /// </summary>
        public AgenteUsuarios ObterByCpfCnpj(string cpfCnpj)
        {
            try
            {
                return _agenteUsuarioRepository.ObterByCpfCnpj(cpfCnpj);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public AgenteUsuarios ObterByCelular(string celular)
        {
            try
            {
                return _agenteUsuarioRepository.ObterByCelular(celular);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public AgenteUsuarios ObterByEmail(string email)
        {
            try
            {
                return _agenteUsuarioRepository.ObterByEmail(email);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
