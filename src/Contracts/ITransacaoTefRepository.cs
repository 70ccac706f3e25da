/*
 * Storage contract for TransacoesTef. It inserts, fetches by transacao_Id or nsu, and has
 * Conciliar by id; Cancelar takes a TransacoesCT rather than a TEF record.
 */
using ObroLor.Backoffice.Business.Entities;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface ITransacaoTefRepository {
        void Cancelar(TransacoesCT transacaoCt);
        void Incluir(TransacoesTef transacoesTef);
        TransacoesTef Obter(decimal transacao_Id);
        TransacoesTef ObterByNsu(string nsu);
        void Conciliar(decimal idTransacao, string idTransacao_Adiq, decimal valorTaxa_Adiq);
    }
}
