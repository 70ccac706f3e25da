/*
 * Service contract with the TransacoesTef lookups and Conciliar, without Incluir or Cancelar.
 */
using ObroLor.Backoffice.Business.Entities;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface ITransacaoTefService {
        TransacoesTef Obter(decimal transacao_Id);
        TransacoesTef ObterByNsu(string nsu);
        void Conciliar(decimal idTransacao, string idTransacao_Adiq, decimal valorTaxa_Adiq);
    }
}
