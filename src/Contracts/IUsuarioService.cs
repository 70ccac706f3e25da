/*
 * Service contract for authentication and password handling over Usuarios, plus ItemAcesso rights
 * for a siglaModulo.
 */
using ObroLor.Backoffice.Business.Entities;
using System.Collections.Generic;
using Utils.Classes;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface IUsuarioService {
        Usuarios Autenticar(string login, string senha);
        string NovaSenha();
        Usuarios RecuperarSenha(int idEmpresaLogada, int idUsuarioLogado, string userHostName, string url, string login, string novaSenha);
        /// <summary>
        /// Like RecuperarSenha, it takes idEmpresaLogada, idUsuarioLogado, userHostName and url,
        /// plus both novaSenha and senhaCriptografada.
        /// </summary>
        void AlterarSenha(int idEmpresaLogada, int idUsuarioLogado, string userHostName, string url, int idUsuario, string novaSenha, string senhaCriptografada);
        IEnumerable<ItemAcesso> ObterDireitos(int idEmpresaLogada, int idUsuarioLogado, string siglaModulo);
    }
}
