/*
 * Serves authentication, password generation, password recovery and change, and rights lookup on
 * top of IUsuarioRepository. Recovery and change each load a Usuarios, run Validacoes checks in
 * order, set Senha and AltSenhaPrxLogin, then save through Alterar with the caller's context
 * values. Recovery sets the flag to 1 and change sets it to 0.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Utils.Classes;
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using ObroLor.Backoffice.Business.Enums;

namespace ObroLor.Backoffice.Business.Services
{
    /// <summary>
    /// Classe de serviço para acesso a camada de negócio do usuario
    /// </summary>
    public class UsuarioService
        : IUsuarioService
    {
        #region [ Atributos ]

        private readonly IUsuarioRepository _usuarioRepository;

        #endregion [ Atributos ]

        #region [ Contrutores ]

        public UsuarioService(IUsuarioRepository usuarioRepository)
        {
            _usuarioRepository = usuarioRepository;
        }

        #endregion [ Construtores ]

        #region [ Métodos Públicos ]

        #region [ Autenticar ]

        /// <summary>
        /// Login and senha go straight to the repository lookup, and no hashing or comparison
        /// happens in this method.
        /// </summary>
        public Usuarios Autenticar(string login, string senha)
        {
            try
            {
                return _usuarioRepository.Obter(login, senha);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        #endregion

        #region [ GerarNovaSenha ]

        /// <summary>
        /// Builds the password from characters of a Guid string with its hyphens removed, which is
        /// 32 hexadecimal characters. nsize falls in 6 to 10 and the loop runs from 0 to nsize
        /// inclusive, so the result has 7 to 11 characters; with nsize 8 it has 9. Each character
        /// is taken at an index from 1 to 31.
        /// </summary>
        public string NovaSenha()
        {
            string nrand = Guid.NewGuid().ToString().Replace("-", "");
            using (RandomNumberGenerator rand = RandomNumberGenerator.Create())
            {
                int nsize = ProximoAleatorio(rand, 6, 11);
                string pwd = string.Empty;
                for (int i = 0; i <= nsize; i++)
                {
                    pwd = pwd + nrand.Substring(ProximoAleatorio(rand, 1, nrand.Length), 1);
                }
                return pwd;
            }
        }

        /// <summary>
        /// Returns a value from minimo up to maximo - 1. Four random bytes become a uint, and its
        /// remainder by the range width is added to minimo. For bounds 6 and 11 the width is 5, so
        /// a raw value of 13 gives 6 + 3 = 9. Equal bounds make the width zero, and the modulo then
        /// throws DivideByZeroException.
        /// </summary>
        private static int ProximoAleatorio(RandomNumberGenerator rand, int minimo, int maximo)
        {
            byte[] buffer = new byte[4];
            rand.GetBytes(buffer);
            uint valor = BitConverter.ToUInt32(buffer, 0);
            return minimo + (int)(valor % (uint)(maximo - minimo));
        }

        #endregion [ GerarNovaSenha ]

        #region [ RecuperarSenha ]

        public Usuarios RecuperarSenha(int idEmpresaLogada, int idUsuarioLogado, string userHostName, string url, string login, string novaSenha)
        {
            try
            {
                Usuarios usuario = _usuarioRepository.Obter(login);

                // The null check runs before usuario.Situacao and usuario.Email are read, so the
                // order of these three checks matters.
                Validacoes.ValidarSeNulo(usuario, "Nenhum registro encontrado com o usuário informado!");
                Validacoes.ValidarSeIgual(usuario.Situacao, (int)AtivoInativo.Inativo, "O usuário informado está Inativo!");
                Validacoes.ValidarSeVazio(usuario.Email, "O usuário informado não possui e-mail cadastrado para a recuperação de senha!");
                // novaSenha is stored exactly as received, and AltSenhaPrxLogin 1 is saved along
                // with it.
                usuario.Senha = novaSenha;
                usuario.AltSenhaPrxLogin = 1;
                _usuarioRepository.Alterar(idEmpresaLogada, idUsuarioLogado, userHostName, url, usuario);

                return usuario;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        #endregion [ RecuperarSenha ]

        #region [ AlterarSenha ]

        /// <summary>
        /// Unlike the other public methods, this one has no try/catch, so repository and validation
        /// exceptions reach the caller with their original type.
        /// </summary>
        public void AlterarSenha(int idEmpresaLogada, int idUsuarioLogado, string userHostName, string url, int idUsuario, string novaSenha, string senhaCriptografada)
        {
            Usuarios usuario = _usuarioRepository.Obter(idUsuario);

            Validacoes.ValidarSeNulo(usuario, "Nenhum registro encontrado com o usuário informado");
            Validacoes.ValidarSeIgual(usuario.Situacao, (int)AtivoInativo.Inativo, "O usuário informado está Inativo");
            // The length rule is applied to novaSenha, while senhaCriptografada is what gets
            // stored, so the two must describe the same password.
            Validacoes.ValidarTamanho(novaSenha, 4, int.MaxValue, "A Senha deve ter ao menos 4 caracteres");

            usuario.Senha = senhaCriptografada;
            
            usuario.AltSenhaPrxLogin = 0;
            _usuarioRepository.Alterar(idEmpresaLogada, idUsuarioLogado, userHostName, url, usuario);
        }

        #endregion [ AlterarSenha ]

        #region [ ObterDireitos ]

        public IEnumerable<ItemAcesso> ObterDireitos(int idEmpresaLogada, int idUsuarioLogado, string siglaModulo)
        {
            try
            {
                return _usuarioRepository.ObterDireitos(idEmpresaLogada, idUsuarioLogado, siglaModulo);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        #endregion [ ObterDireitos ]

        #endregion [ Métodos Públicos ]
    }
}
