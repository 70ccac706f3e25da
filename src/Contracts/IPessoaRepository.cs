/*
 * Read-only storage contract for Pessoas: list all, list those of one PessoaNatureza, or fetch one
 * by int id.
 */
using ObroLor.Backoffice.Business.Entities;
using ObroLor.Backoffice.Business.Enums;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface IPessoaRepository {
        IEnumerable<Pessoas> Obter();
        IEnumerable<Pessoas> Obter(PessoaNatureza natureza);
        Pessoas Obter(int id);
    }
}
