/*
 * Sends the three recharge operations to the partner through ClienteHttp. A new recharge posts the
 * whole request as JSON to /recargas, while confirm and cancel post without a body to a path built
 * from TransacaoId. Response bodies are discarded. A non-2xx reply surfaces as the Exception
 * thrown by ClienteHttp, carrying the error JSON's "mensagem" field.
 */
using ObroLor.Backoffice.Integration.RecargaParceiro.Contracts;
using ObroLor.Backoffice.Integration.RecargaParceiro.Models;
using System.Globalization;
using System.Net.Http;

namespace ObroLor.Backoffice.Integration.RecargaParceiro
{
    /// <summary>
    /// Cliente HTTP da API do parceiro de recarga; uma recusa lança Exception com a mensagem do parceiro
    /// </summary>
    public class RecargaParceiroAPI : IRecargaParceiroAPI
    {
        #region [ Atributos ]

        /// <summary>
        /// Name of the field read from the partner's error JSON to form the exception message.
        /// </summary>
        private const string CampoMensagem = "mensagem";

        private readonly string _urlBase;

        #endregion [ Atributos ]

        #region [ Construtores ]

        public RecargaParceiroAPI(string baseUrl)
        {
            _urlBase = baseUrl;
        }

        #endregion [ Construtores ]

        #region [ Métodos Públicos ]

        public void RealizarRecarga(RecargaRequest recargaRequest)
        {
            ClienteHttp.Enviar(HttpMethod.Post, $"{_urlBase}/recargas", recargaRequest, CampoMensagem);
        }

        public void ConfirmarRecarga(RecargaRequest recargaRequest)
        {
            EnviarAcao(recargaRequest, "confirmar");
        }

        public void CancelarRecarga(RecargaRequest recargaRequest)
        {
            EnviarAcao(recargaRequest, "cancelar");
        }

        #endregion [ Métodos Públicos ]

        #region [ Métodos Privados ]

        /// <summary>
        /// POST /recargas/{TransacaoId}/{acao}, sem corpo.
        /// </summary>
        private void EnviarAcao(RecargaRequest recargaRequest, string acao)
        {
            // Invariant culture keeps the id's text in the URL independent of the current
            // culture's number format.
            string url = $"{_urlBase}/recargas/{recargaRequest.TransacaoId.ToString(CultureInfo.InvariantCulture)}/{acao}";

            ClienteHttp.Enviar(HttpMethod.Post, url, null, CampoMensagem);
        }

        #endregion [ Métodos Privados ]
    }
}
