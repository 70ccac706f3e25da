/*
 * Service contract for TransacoesCT reads plus ReembolsarTransacao. Unlike ITransacaoRepository,
 * it has no direct insert, cancel or reembolsada setter.
 */
using ObroLor.Backoffice.Business.Entities;
using System;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface ITransacaoService {
        IEnumerable<TransacoesCT> Obter(DateTime dataIni, DateTime dataFin, int? canal, string agenteTipo, string agente, string dispositivo, string caixa, string meioPagamento, int? situacao, int? reembolso);
        TransacoesCT Obter(decimal transacaoId);
        /// <summary>
        /// Takes the transaction id together with TransacoesTef and TransacoesPix details and the
        /// id in usuarioLogadoId.
        /// </summary>
        void ReembolsarTransacao(decimal transacaoId, TransacoesTef transacoesTef, TransacoesPix transacoesPix, decimal usuarioLogadoId);
        TransacoesCT ObterByIdTransacaoAdiq(string idTransacaoAdiq);
        bool ByIdTransacaoAdiq(string idTransacaoAdiq);
    }
}
