/*
 * Service contract with the TransacoesPix lookups and Conciliar from ITransacaoPixRepository,
 * without Incluir.
 */
using ObroLor.Backoffice.Business.Entities;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface ITransacaoPixService {
        TransacoesPix Obter(decimal transacao_Id);
        TransacoesPix ObterByNsu(string nsu);
        void Conciliar(decimal idTransacao, string idTransacao_Adiq, decimal valorTaxa_Adiq);
    }
}
