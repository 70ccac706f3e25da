/*
 * Storage contract for AgenteUsuarios. It has entity-based include, alter and delete, plus lookups
 * that return all users, the users of one agente_id, or one user by usuario_id, cpfCnpj, celular
 * or email.
 */
using ObroLor.Backoffice.Business.Entities;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface IAgenteUsuarioRepository {
        void Incluir(AgenteUsuarios usuario);
        void Alterar(AgenteUsuarios usuario);
        void Excluir(AgenteUsuarios usuario);
        IEnumerable<AgenteUsuarios> ObterAll();
        /// <summary>
        /// Unlike the single-result lookups below, returns a sequence filtered by agente_id.
        /// </summary>
        IEnumerable<AgenteUsuarios> ObterByAgente(int agente_id);
        AgenteUsuarios Obter(int usuario_id);
        AgenteUsuarios ObterByCpfCnpj(string cpfCnpj);
        AgenteUsuarios ObterByCelular(string celular);
        AgenteUsuarios ObterByEmail(string email);
    }
}
