/*
 * Service contract with the same three Pessoas reads; the natureza overload takes the
 * PessoaNatureza enum, whose values are Fisica and Juridica.
 */
using ObroLor.Backoffice.Business.Entities;
using ObroLor.Backoffice.Business.Enums;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface IPessoaService {
        IEnumerable<Pessoas> Obter();
        IEnumerable<Pessoas> Obter(PessoaNatureza natureza);
        Pessoas Obter(int id);
    }
}
