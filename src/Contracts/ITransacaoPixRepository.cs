/*
 * Storage contract for TransacoesPix. It inserts, fetches by decimal transacaoId or by nsu, and
 * has Conciliar, keyed by transaction id with an idTransacao_Adiq and a decimal valorTaxa_Adiq.
 */
using ObroLor.Backoffice.Business.Entities;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface ITransacaoPixRepository {
        void Incluir(TransacoesPix transacoesPix);
        TransacoesPix Obter(decimal transacaoId);
        TransacoesPix ObterByNsu(string nsu);
        void Conciliar(decimal idTransacao, string idTransacao_Adiq, decimal valorTaxa_Adiq);
    }
}
