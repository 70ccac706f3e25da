/*
 * Passes each Dispositivos operation straight to the IDispositivoRepository held from the
 * constructor and adds no checks. Each method converts any exception into a new Exception holding
 * only the message, dropping its type, inner exception and stack trace. A record can be looked up
 * by int id or by serial string.
 */
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Services
{
    /// <summary>
    /// Classe de serviço para acesso a camada de dados de Dispositivo
    /// </summary>
    public class DispositivoService
            : IDispositivoService
    {
        #region [ Atributos ]

        private readonly IDispositivoRepository _dispositivoRepository;

        #endregion [ Atributos ]

        #region [ Contrutores ]

        /// <summary>
        /// The repository reference is kept for the object's lifetime and is not checked for null
        /// here.
        /// </summary>
        public DispositivoService(IDispositivoRepository dispositivoRepository)
        {
            _dispositivoRepository = dispositivoRepository;
        }

        #endregion [ Construtores ]

        #region [ Métodos Publicos ]

        public void Incluir(Dispositivos dispositivo)
        {
            try
            {
                _dispositivoRepository.Incluir(dispositivo);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void Alterar(Dispositivos dispositivo)
        {
            try
            {
                _dispositivoRepository.Alterar(dispositivo);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void Excluir(Dispositivos dispositivo)
        {
            try
            {
                _dispositivoRepository.Excluir(dispositivo);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns the repository's sequence as it is. If that sequence is lazily evaluated,
        /// failures while enumerating it occur outside this try block.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Dispositivos> Obter()
        {
            try
            {
                return _dispositivoRepository.Obter();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// The int id is passed on unchanged, although Dispositivos.Dispositivo_Id is decimal.
        /// </summary>
        public Dispositivos Obter(int id)
        {
            try
            {
                return _dispositivoRepository.Obter(id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// The overload is chosen by argument type. A null argument binds here, because no other
        /// overload accepts null.
        /// </summary>
        public Dispositivos Obter(string serial)
        {
            try
            {
                return _dispositivoRepository.Obter(serial);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        #endregion [ Métodos Públicos ]
    }
}
