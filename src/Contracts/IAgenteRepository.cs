/*
 * Storage contract for Agentes. Writes take the full entity, and Obter is overloaded to list all
 * agents or to fetch one by int id.
 */
using ObroLor.Backoffice.Business.Entities;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface IAgenteRepository {
        void Incluir(Agentes agentes);
        void Alterar(Agentes agentes);
        void Excluir(Agentes agentes);
        IEnumerable<Agentes> Obter();
        Agentes Obter(int id);
    }
}
