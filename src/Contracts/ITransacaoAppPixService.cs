/*
 * Service contract with the TransacoesAppPix lookups and Conciliar from the repository, but
 * without Incluir.
 */
using ObroLor.Backoffice.Business.Entities;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface ITransacaoAppPixService {
        TransacoesAppPix Obter(decimal recarga_Id);
        TransacoesAppPix ObterByNsu(string nsu);
        void Conciliar(decimal idRecarga, string idTransacao_Adiq, decimal valorTaxa_Adiq);
    }
}
