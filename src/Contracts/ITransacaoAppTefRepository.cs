/*
 * Storage contract for TransacoesAppTef with no insert: fetch by recarga_Id, fetch by nsu together
 * with nrcartao, and Conciliar.
 */
using ObroLor.Backoffice.Business.Entities;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface ITransacaoAppTefRepository {
        TransacoesAppTef Obter(decimal recarga_Id);
        TransacoesAppTef ObterByNsuAndNrCartao(string nsu, string nrcartao);
        void Conciliar(decimal idRecarga, string idTransacao_Adiq, decimal valorTaxa_Adiq);
    }
}
