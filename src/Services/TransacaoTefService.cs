/*
 * Reads TEF transactions by id or by NSU and records their reconciliation through
 * ITransacaoTefRepository, wrapping each failure in a new base Exception that keeps only the
 * message.
 */
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System;

namespace ObroLor.Backoffice.Business.Services
{
    public class TransacaoTefService : ITransacaoTefService
    {
        private readonly ITransacaoTefRepository _transacaoTefRepository;

        public TransacaoTefService(ITransacaoTefRepository transacaoTefRepository)
        {
            _transacaoTefRepository = transacaoTefRepository;
        }

        public TransacoesTef Obter(decimal transacao_Id)
        {
            try
            {
                return _transacaoTefRepository.Obter(transacao_Id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// ConciliacaoService uses this for debit payments and as the fallback for credit payments
        /// without an app TEF match; here the NSU alone identifies the record.
        /// </summary>
        public TransacoesTef ObterByNsu(string nsu)
        {
            try
            {
                return _transacaoTefRepository.ObterByNsu(nsu);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// idTransacao is the matched TEF Transacao_Id, and valorTaxa_Adiq is the BigPag gross
        /// amount minus net.
        /// </summary>
        public void Conciliar(decimal idTransacao, string idTransacao_Adiq, decimal valorTaxa_Adiq)
        {
            try
            {
                _transacaoTefRepository.Conciliar(idTransacao, idTransacao_Adiq, valorTaxa_Adiq);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
