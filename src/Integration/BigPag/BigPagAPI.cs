using ObroLor.Backoffice.Integration.BigPag.Contracts;
using ObroLor.Backoffice.Integration.BigPag.Models;
using System;
using System.Globalization;
using System.Net.Http;
using System.Text.Json;

namespace ObroLor.Backoffice.Integration.BigPag
{
    /// <summary>
    /// Cliente HTTP da API de transações da adquirente BigPag
    /// </summary>
    public class BigPagAPI : IBigPagAPI
    {
        #region [ Atributos ]

        private readonly string _urlBase;

        #endregion [ Atributos ]

        #region [ Construtores ]

        public BigPagAPI(string baseUrl)
        {
            _urlBase = baseUrl;
        }

        #endregion [ Construtores ]

        #region [ Métodos Públicos ]

        /// <summary>
        /// GET /transactions do período (dias inteiros) e da página pedidos; devolve a resposta já lida.
        /// </summary>
        public TransactionsResponse GetTransactionsAsync(DateTime startDate, DateTime endDate, int page, int pageSize)
        {
            string url = string.Format(CultureInfo.InvariantCulture, "{0}/transactions?startDate={1:yyyy-MM-dd}&endDate={2:yyyy-MM-dd}&page={3}&pageSize={4}", _urlBase, startDate, endDate, page, pageSize);

            return JsonSerializer.Deserialize<TransactionsResponse>(ClienteHttp.Enviar(HttpMethod.Get, url, null, "message"));
        }

        #endregion [ Métodos Públicos ]
    }
}
