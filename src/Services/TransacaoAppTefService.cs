/*
 * Reads app TEF transactions by id or by NSU plus card number, and marks one as reconciled,
 * passing each call to ITransacaoAppTefRepository. Unlike the app PIX service, all three methods
 * here rethrow failures as a new base Exception carrying only the original message.
 */
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System;

namespace ObroLor.Backoffice.Business.Services
{
    public class TransacaoAppTefService : ITransacaoAppTefService
    {
        private readonly ITransacaoAppTefRepository _transacaoAppTefRepository;

        public TransacaoAppTefService(ITransacaoAppTefRepository transacaoAppTefRepository)
        {
            _transacaoAppTefRepository = transacaoAppTefRepository;
        }

        public TransacoesAppTef Obter(decimal recarga_Id)
        {
            try
            {
                return _transacaoAppTefRepository.Obter(recarga_Id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Both the NSU and the card number are forwarded as given. ConciliacaoService passes the
        /// masked card from BigPag, so whether a record matches depends on how the repository
        /// compares it with the stored number.
        /// </summary>
        public TransacoesAppTef ObterByNsuAndNrCartao(string nsu, string nrcartao)
        {
            try
            {
                return _transacaoAppTefRepository.ObterByNsuAndNrCartao(nsu, nrcartao);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// idRecarga receives the app TEF Transacao_Id from ConciliacaoService, and the fee is
        /// gross minus net.
        /// </summary>
        public void Conciliar(decimal idRecarga, string idTransacao_Adiq, decimal valorTaxa_Adiq)
        {
            try
            {
                _transacaoAppTefRepository.Conciliar(idRecarga, idTransacao_Adiq, valorTaxa_Adiq);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
