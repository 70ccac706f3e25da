/*
 * Reads app PIX transactions by recarga id or by NSU, and marks one as reconciled, all through
 * ITransacaoAppPixRepository. The two reads have no try/catch and let repository exceptions
 * through as thrown. Conciliar rethrows as a base Exception with only the message.
 */
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System;

namespace ObroLor.Backoffice.Business.Services
{
    public class TransacaoAppPixService : ITransacaoAppPixService
    {
        private readonly ITransacaoAppPixRepository _transacaoAppPixRepository;

        public TransacaoAppPixService(ITransacaoAppPixRepository transacaoAppPixRepository)
        {
            _transacaoAppPixRepository = transacaoAppPixRepository;
        }

        public TransacoesAppPix Obter(decimal recarga_Id)
        {
           return _transacaoAppPixRepository.Obter(recarga_Id);
        }

        /// <summary>
        /// ConciliacaoService treats a null result as no match and falls back to the non-app PIX
        /// lookup.
        /// </summary>
        public TransacoesAppPix ObterByNsu(string nsu)
        {
            return _transacaoAppPixRepository.ObterByNsu(nsu);
        }

        /// <summary>
        /// ConciliacaoService calls this with the BigPag transaction id and the gross-minus-net
        /// fee.
        /// </summary>
        public void Conciliar(decimal idRecarga, string idTransacao_Adiq, decimal valorTaxa_Adiq)
        {
            try
            {
                _transacaoAppPixRepository.Conciliar(idRecarga, idTransacao_Adiq, valorTaxa_Adiq);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
