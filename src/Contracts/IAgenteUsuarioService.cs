/*
 * Service contract with the same nine AgenteUsuarios members as IAgenteUsuarioRepository. They
 * split into entity writes, sequence reads (ObterAll and ObterByAgente), and single-user lookups.
 */
using ObroLor.Backoffice.Business.Entities;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface IAgenteUsuarioService {
        void Incluir(AgenteUsuarios usuario);
        void Alterar(AgenteUsuarios usuario);
        void Excluir(AgenteUsuarios usuario);
        IEnumerable<AgenteUsuarios> ObterAll();
        IEnumerable<AgenteUsuarios> ObterByAgente(int agente_id);
        /// <summary>
        /// Single-user lookups are keyed either by usuario_id or by one string field: cpfCnpj,
        /// celular or email.
        /// </summary>
        AgenteUsuarios Obter(int usuario_id);
        AgenteUsuarios ObterByCpfCnpj(string cpfCnpj);
        AgenteUsuarios ObterByCelular(string celular);
        AgenteUsuarios ObterByEmail(string email);
    }
}
