/*
 * Storage contract for AgentesConfigs. Include, alter and delete each take a whole entity, while
 * reads return every config or one config by agente_id.
 */
using ObroLor.Backoffice.Business.Entities;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface IAgenteConfigRepository {
        void Incluir(AgentesConfigs configs);
        void Alterar(AgentesConfigs configs);
        void Excluir(AgentesConfigs configs);
        IEnumerable<AgentesConfigs> Obter();
        AgentesConfigs Obter(int agente_id);
    }
}
