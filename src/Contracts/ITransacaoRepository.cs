/*
 * Storage contract for TransacoesCT. It inserts, cancels by id with a motivo, sets reembolsada,
 * and reads by id, by idTransacaoAdiq, or as a filtered list.
 */
using ObroLor.Backoffice.Business.Entities;
using System;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface ITransacaoRepository {
        void Cancelar(decimal transacaoId, string motivo);
        void Incluir(TransacoesCT transacao);
        /// <summary>
        /// Canal, situacao and reembolso are nullable ints, while the agente, dispositivo, caixa
        /// and meioPagamento filters are strings.
        /// </summary>
        IEnumerable<TransacoesCT> Obter(DateTime dataIni, DateTime dataFin, int? canal, string agenteTipo, string agente, string dispositivo, string caixa, string meioPagamento, int? situacao, int? reembolso);
        TransacoesCT Obter(decimal transacaoId);
        TransacoesCT ObterByIdTransacaoAdiq(string idTransacaoAdiq);
        bool ByIdTransacaoAdiq(string idTransacaoAdiq);
        void Reembolsada(decimal transacaoId, bool reembolsada);
    }
}
