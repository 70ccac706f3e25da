/*
 * Storage contract for TransacoesAppPix. It inserts, fetches by recarga_Id or by an nsu string,
 * and has Conciliar, which takes a recarga id, an idTransacao_Adiq string and a decimal
 * valorTaxa_Adiq.
 */
using ObroLor.Backoffice.Business.Entities;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface ITransacaoAppPixRepository {
        void Incluir(TransacoesAppPix transacoesAppPix);
        TransacoesAppPix Obter(decimal recarga_Id);
        TransacoesAppPix ObterByNsu(string nsu);
        void Conciliar(decimal idRecarga, string idTransacao_Adiq, decimal valorTaxa_Adiq);
    }
}
