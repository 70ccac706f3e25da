/*
 * Data shapes for the JSON returned by the acquirer's GET /transactions: a response wraps a
 * payload, which wraps the list of payments. The lowercase property names are the JSON keys
 * themselves, since JsonSerializer with its default options matches names case-sensitively.
 */
using System;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Integration.BigPag.Models
{
    /// <summary>
    /// Resposta de GET /transactions
    /// </summary>
    public class TransactionsResponse
    {
        public TransactionsPayload payload { set; get; }
    }

    public class TransactionsPayload
    {
        public List<TransactionItem> items { set; get; }
    }

    /// <summary>
    /// Um pagamento da adquirente
    /// </summary>
    public class TransactionItem
    {
        public string id { set; get; }
        public int companyId { set; get; }
        public string status { set; get; }
        public string paymentMethod { set; get; }
        public string issuer { set; get; }
        /// <summary>
        /// Nullable, so a payment whose amount or net is absent or null still deserializes, with
        /// null here.
        /// </summary>
        public decimal? amount { set; get; }
        public decimal? net { set; get; }
        public DateTime? lastUpdate { set; get; }
        public string nsu { set; get; }
        public string authorizationCode { set; get; }
        public string cardMask { set; get; }
        public string deviceSerialNumber { set; get; }
        public string personName { set; get; }
    }
}
