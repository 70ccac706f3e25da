/*
 * Service contract with the same members as ITransacaoAppTefRepository; its nsu lookup also needs
 * nrcartao, unlike ObterByNsu in the Pix contracts.
 */
using ObroLor.Backoffice.Business.Entities;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface ITransacaoAppTefService {
        TransacoesAppTef Obter(decimal recarga_Id);
        TransacoesAppTef ObterByNsuAndNrCartao(string nsu, string nrcartao);
        void Conciliar(decimal idRecarga, string idTransacao_Adiq, decimal valorTaxa_Adiq);
    }
}
