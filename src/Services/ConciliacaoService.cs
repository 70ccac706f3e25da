/*
 * Reconciles card and PIX payments reported by the BigPag API with the transactions stored
 * locally. ObterPagamentosBigPag fetches a date range of BigPag transactions and keeps the
 * captured or reconciled ones for one company id. It maps them to Conciliacoes and uses
 * ITransacaoService to mark each as already reconciled or not. Concilar takes such a list and
 * looks for the matching local record of each payment among the app and non-app PIX and TEF
 * transactions. It stores the BigPag id and fee on that record, then passes every payment it
 * reaches to the reconciliation repository, whether matched or not. The two methods share no state
 * beyond the injected services.
 */
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using ObroLor.Backoffice.Integration.BigPag.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObroLor.Backoffice.Business.Services
{
    public class ConciliacaoService: IConciliacaoService
    {
        private readonly IBigPagAPI _bigPagAPI;
        private readonly ITransacaoAppPixService _transacaoAppPixService;
        private readonly ITransacaoPixService _transacaoPixService;
        private readonly ITransacaoAppTefService _transacaoAppTefService;
        private readonly ITransacaoTefService _transacaoTefService;
        private readonly ITransacaoService _transacaoService;
        private readonly IConciliacaoRepository _conciliacaoRepository;

        public ConciliacaoService(
            IBigPagAPI bigPagAPI, 
            ITransacaoAppPixService transacaoAppPixService, 
            ITransacaoPixService transacaoPixService, 
            ITransacaoAppTefService transacaoAppTefService, 
            ITransacaoTefService transacaoTefService, 
            ITransacaoService transacaoService, 
            IConciliacaoRepository conciliacaoRepository)
        {
            _bigPagAPI = bigPagAPI;
            _transacaoAppPixService = transacaoAppPixService;
            _transacaoPixService = transacaoPixService;
            _transacaoAppTefService = transacaoAppTefService;
            _transacaoTefService = transacaoTefService;
            _transacaoService = transacaoService;
            _conciliacaoRepository = conciliacaoRepository;
        }

        /// <summary>
        /// Builds the whole list in memory from one API response. Each kept item costs one
        /// ByIdTransacaoAdiq lookup, so the work grows with the number of matching transactions.
        /// </summary>
        public List<Conciliacoes> ObterPagamentosBigPag(DateTime dataIni, DateTime dataFin, bool? conciliado)
        {
            // Requests page 1 with a page size of 999999, so the whole range is expected to come
            // back in a single response; the result is read directly through its payload.items.
            var transactions = _bigPagAPI.GetTransactionsAsync(dataIni, dataFin, 1, 999999);

            List<Conciliacoes> conciliacoes = new List<Conciliacoes>();
            foreach (var trans in transactions.payload.items)
            {
                // Only items whose companyId is 1228 are kept; all others are skipped without any
                // local lookup.
                if (trans.companyId == 1228)
                {
                    // Status must be exactly "Capturado" or "Conciliado". The == comparison is
                    // ordinal and case-sensitive, so any other status, including a different
                    // casing, is dropped.
                    if (trans.status == "Capturado" || trans.status == "Conciliado")
                    {
                        // Cashin items become PIX with no card mask, and PIX is the value Concilar
                        // tests for; other payment methods keep their name. A missing amount or
                        // net becomes 0. lastUpdate must be present because .Value is read.
                        // Conciliado is true when a local transaction already carries this BigPag
                        // id.
                        Conciliacoes conciliacao = new Conciliacoes
                        {
                            Id = trans.id,
                            Status = trans.status,
                            MeioPagamento = trans.paymentMethod == "Cashin" ? "PIX" : trans.paymentMethod,
                            Bandeira = trans.issuer,
                            ValorBruto = trans.amount ?? 0,
                            ValorLiquido = trans.net ?? 0,
                            DataHora = trans.lastUpdate.Value,
                            Nsu = trans.nsu,
                            Autorizacao = trans.authorizationCode,
                            CartaoMask = trans.paymentMethod == "Cashin" ? null : trans.cardMask,
                            SerialDispositivo = trans.deviceSerialNumber,
                            NomePagador = trans.personName,
                            Conciliado = _transacaoService.ByIdTransacaoAdiq(trans.id)
                        };

                        conciliacoes.Add(conciliacao);
                    }
                }
            }

            // A null conciliado returns every kept payment, while true or false keeps only the
            // payments whose Conciliado flag equals it.
            if (conciliado != null)
            {
                return conciliacoes.Where(t => t.Conciliado == conciliado.Value).ToList();
            }
            else
            {
                return conciliacoes;
            }
        }

        /// <summary>
        /// Processes the payments in list order, and a failure in any lookup or update stops the
        /// loop with the earlier payments already written. The search order depends on the payment
        /// method. PIX tries app PIX, then PIX, both by NSU. Crédito tries app TEF by NSU and card
        /// mask, then TEF by NSU. Débito tries only TEF by NSU. Any other method matches nothing.
        /// </summary>
        public void Concilar(List<Conciliacoes> pagamentos)
        {
            foreach (Conciliacoes pagamento in pagamentos)
            {
                // App-side matches set recarga_Id and the others set atmTransacao_Id; both stay
                // null when nothing matches.
                decimal? atmTransacao_Id = null;
                decimal? recarga_Id = null;

                if (pagamento.MeioPagamento == "PIX")
                {
                    TransacoesAppPix transacaoAppPix = _transacaoAppPixService.ObterByNsu(pagamento.Nsu);
                    if (transacaoAppPix != null)
                    {
                        // The fee passed on is gross minus net: a payment with ValorBruto 100.00
                        // and ValorLiquido 97.50 stores a fee of 2.50.
                        _transacaoAppPixService.Conciliar(transacaoAppPix.Recarga_Id, pagamento.Id, pagamento.ValorBruto - pagamento.ValorLiquido);
                        recarga_Id = transacaoAppPix.Recarga_Id;
                    }
                    else
                    {
                        TransacoesPix transacaoPix = _transacaoPixService.ObterByNsu(pagamento.Nsu);
                        if (transacaoPix != null)
                        {
                            _transacaoPixService.Conciliar(transacaoPix.AtmTransacao_Id, pagamento.Id, pagamento.ValorBruto - pagamento.ValorLiquido);
                            atmTransacao_Id = transacaoPix.AtmTransacao_Id;
                        }
                    }
                }
                else if (pagamento.MeioPagamento == "Crédito")
                {

                    // The app TEF lookup also uses the masked card number taken from BigPag, while
                    // the non-app fallback below matches on NSU alone.
                    TransacoesAppTef transacaoAppTef = _transacaoAppTefService.ObterByNsuAndNrCartao(pagamento.Nsu, pagamento.CartaoMask);
                    if (transacaoAppTef != null)
                    {
                        _transacaoAppTefService.Conciliar(transacaoAppTef.Transacao_Id, pagamento.Id, pagamento.ValorBruto - pagamento.ValorLiquido);
                        // An app TEF match reports its Transacao_Id as the recarga id passed to
                        // AdicionarAdiq.
                        recarga_Id = transacaoAppTef.Transacao_Id;
                    }
                    else
                    {
                        TransacoesTef transacaoTef = _transacaoTefService.ObterByNsu(pagamento.Nsu);
                        if (transacaoTef != null)
                        {
                            _transacaoTefService.Conciliar(transacaoTef.Transacao_Id, pagamento.Id, pagamento.ValorBruto - pagamento.ValorLiquido);
                            atmTransacao_Id = transacaoTef.Transacao_Id;
                        }
                    }
                }
                else if (pagamento.MeioPagamento == "Débito")
                {
                    // Debit payments have no app-side lookup and go straight to TEF by NSU.
                    TransacoesTef transacaoTef = _transacaoTefService.ObterByNsu(pagamento.Nsu);
                    if (transacaoTef != null)
                    {
                        _transacaoTefService.Conciliar(transacaoTef.Transacao_Id, pagamento.Id, pagamento.ValorBruto - pagamento.ValorLiquido);
                        atmTransacao_Id = transacaoTef.Transacao_Id;
                    }
                }

                // Called for every payment, matched or not, so an unmatched payment still reaches
                // the repository with both ids null.
                AdicionarAdiq(pagamento, atmTransacao_Id, recarga_Id);
            }
        }

        /// <summary>
        /// Any repository failure is rethrown as a base Exception with the same message, which ends
        /// Concilar's loop.
        /// </summary>
        private void AdicionarAdiq(Conciliacoes conciliacao, decimal? atmTransacao_Id, decimal? recarga_Id)
        {
            try
            {
                _conciliacaoRepository.AdicionarAdiq(conciliacao, atmTransacao_Id, recarga_Id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
