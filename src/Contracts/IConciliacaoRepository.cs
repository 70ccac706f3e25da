/*
 * Storage contract that records a Conciliacoes entry with nullable atmTransacao_Id and recarga_Id
 * values.
 */
using ObroLor.Backoffice.Business.Entities;


namespace ObroLor.Backoffice.Business.Contracts {
    public interface IConciliacaoRepository {
        void AdicionarAdiq(Conciliacoes conciliacao, decimal? atmTransacao_Id, decimal? recarga_Id);
    }
}
