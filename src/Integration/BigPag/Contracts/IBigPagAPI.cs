using ObroLor.Backoffice.Integration.BigPag.Models;
using System;

namespace ObroLor.Backoffice.Integration.BigPag.Contracts
{
    /// <summary>
    /// API da adquirente BigPag
    /// </summary>
    public interface IBigPagAPI
    {
        /// <summary>
        /// Devolve a própria resposta (não uma Task): quem chama lê payload.items logo em seguida.
        /// </summary>
        TransactionsResponse GetTransactionsAsync(DateTime startDate, DateTime endDate, int page, int pageSize);
    }
}
