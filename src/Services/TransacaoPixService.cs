/*
 * Reads PIX transactions by id or by NSU and records their reconciliation through
 * ITransacaoPixRepository. The reads pass exceptions through untouched, while Conciliar rethrows
 * them as a base Exception with the message only.
 */
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System;

namespace ObroLor.Backoffice.Business.Services
{
    public class TransacaoPixService : ITransacaoPixService
    {
        private readonly ITransacaoPixRepository _transacaoPixRepository;

        public TransacaoPixService(ITransacaoPixRepository transacaoPixRepository)
        {
            _transacaoPixRepository = transacaoPixRepository;
        }

        public TransacoesPix Obter(decimal transacao_Id)
        {
            return _transacaoPixRepository.Obter(transacao_Id);
        }

        /// <summary>
        /// ConciliacaoService uses this as its fallback when no app PIX transaction has the NSU; a
        /// null result leaves the payment unmatched.
        /// </summary>
        public TransacoesPix ObterByNsu(string nsu)
        {
            return _transacaoPixRepository.ObterByNsu(nsu);
        }

        /// <summary>
        /// idTransacao is the AtmTransacao_Id of the matched PIX record.
        /// </summary>
        public void Conciliar(decimal idTransacao, string idTransacao_Adiq, decimal valorTaxa_Adiq)
        {
            try
            {
                _transacaoPixRepository.Conciliar(idTransacao, idTransacao_Adiq, valorTaxa_Adiq);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
