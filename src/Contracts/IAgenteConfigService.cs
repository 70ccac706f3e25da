/*
 * Service contract with the same five AgentesConfigs members as IAgenteConfigRepository. Its
 * single lookup is keyed by an agente_id parameter, not by a config id.
 */
using ObroLor.Backoffice.Business.Entities;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface IAgenteConfigService {
        void Incluir(AgentesConfigs configs);
        void Alterar(AgentesConfigs configs);
        void Excluir(AgentesConfigs configs);
        IEnumerable<AgentesConfigs> Obter();
        AgentesConfigs Obter(int agente_id);
    }
}
