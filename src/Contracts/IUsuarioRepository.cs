/*
 * Storage contract for Usuarios. It fetches a user by id, by login and senha, or by login alone,
 * alters a user given the caller's context values, and reads ItemAcesso rights for a module.
 */
using ObroLor.Backoffice.Business.Entities;
using System.Collections.Generic;
using Utils.Classes;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface IUsuarioRepository {
        Usuarios Obter(int idUsuario);
        Usuarios Obter(string login, string senha);
        Usuarios Obter(string login);
        void Alterar(decimal idEmpresaLogada, decimal idUsuarioLogado, string userHostName, string url, Usuarios usuario);
        IEnumerable<ItemAcesso> ObterDireitos(int idEmpresaLogada, int idUsuarioLogado, string siglaModulo);
    }
}
