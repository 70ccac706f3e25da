/*
 * Storage contract for AgenteTipos records. Include, alter and delete take an entity, and the
 * overloaded Obter lists every type or returns one by id.
 */
using ObroLor.Backoffice.Business.Entities;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface IAgenteTipoRepository {
        void Incluir(AgenteTipos agenteTipos);
        void Alterar(AgenteTipos agenteTipos);
        void Excluir(AgenteTipos agenteTipos);
        IEnumerable<AgenteTipos> Obter();
        AgenteTipos Obter(int id);
    }
}
