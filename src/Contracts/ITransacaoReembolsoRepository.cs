/*
 * Storage contract whose only member inserts TransacoesReembolso records.
 */
using ObroLor.Backoffice.Business.Entities;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface ITransacaoReembolsoRepository {
        void Incluir(TransacoesReembolso transacoesReembolso);
    }
}
