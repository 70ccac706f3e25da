/*
 * Offers read-only access to Pessoas through the IPessoaRepository held from the constructor. Its
 * three Obter overloads return all rows, rows filtered by PessoaNatureza, or one row by int id.
 * Each one wraps its call and rethrows any failure as a new Exception with only the message.
 */
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using ObroLor.Backoffice.Business.Enums;
using System;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Services
{
    /// <summary>
    /// Classe de serviço para acesso a camada de dados de Pessoa
    /// </summary>
    public class PessoaService
            : IPessoaService
    {
        #region [ Atributos ]

        private readonly IPessoaRepository _pessoaRepository;

        #endregion [ Atributos ]

        #region [ Contrutores ]

        public PessoaService(IPessoaRepository pessoaRepository)
        {
            _pessoaRepository = pessoaRepository;
        }

        #endregion [ Construtores ]

        #region [ Métodos Publicos ]
        public System.Collections.Generic.IEnumerable<Pessoas> Obter()
        {
            try
            {
                return _pessoaRepository.Obter();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// The PessoaNatureza enum is handed to the repository unchanged, while Pessoas.Natureza
        /// itself is a decimal.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pessoas> Obter(PessoaNatureza natureza)
        {
            try
            {
                return _pessoaRepository.Obter(natureza);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Whatever the repository returns for an unknown id, null included, is passed back as it
        /// is.
        /// </summary>
        public Pessoas Obter(int id)
        {
            try
            {
                return _pessoaRepository.Obter(id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        #endregion [ Métodos Publicos ]
    }
}
