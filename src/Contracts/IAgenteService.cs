/*
 * Service contract exposing the same Agentes members as IAgenteRepository: include, alter, delete,
 * list all, and fetch one by id.
 */
using ObroLor.Backoffice.Business.Entities;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface IAgenteService {
        void Incluir(Agentes agentes);
        void Alterar(Agentes agentes);
        void Excluir(Agentes agentes);
        IEnumerable<Agentes> Obter();
        Agentes Obter(int id);
    }
}
