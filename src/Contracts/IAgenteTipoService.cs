/*
 * Service contract with the same AgenteTipos members as IAgenteTipoRepository: include, alter and
 * delete an entity, list all types, or fetch one by id.
 */
using ObroLor.Backoffice.Business.Entities;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface IAgenteTipoService {
        void Incluir(AgenteTipos agenteTipos);
        void Alterar(AgenteTipos agenteTipos);
        void Excluir(AgenteTipos agenteTipos);
        IEnumerable<AgenteTipos> Obter();
        AgenteTipos Obter(int id);
    }
}
