using ObroLor.Backoffice.Integration.RecargaParceiro.Models;

namespace ObroLor.Backoffice.Integration.RecargaParceiro.Contracts
{
    /// <summary>
    /// API do parceiro de recarga; uma recusa lança Exception com a mensagem do parceiro
    /// </summary>
    public interface IRecargaParceiroAPI
    {
        void RealizarRecarga(RecargaRequest recargaRequest);
        void ConfirmarRecarga(RecargaRequest recargaRequest);
        void CancelarRecarga(RecargaRequest recargaRequest);
    }
}
