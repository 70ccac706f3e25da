/*
 * Queries transactions and performs refunds that send the original's RecargaRequest again under a
 * new transaction. ReembolsarTransacao loads the original and inserts a copy as a new confirmed
 * transaction. It asks the partner API to place the recharge, attaches the supplied PIX or TEF
 * payment record and flags the original as refunded. It then logs the refund link and finally
 * confirms with the partner. Progress flags decide what is rolled back if a step throws.
 * ByIdTransacaoAdiq is what ConciliacaoService uses to flag payments as already reconciled.
 */
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using ObroLor.Backoffice.Business.Enums;
using ObroLor.Backoffice.Integration.RecargaParceiro.Contracts;
using ObroLor.Backoffice.Integration.RecargaParceiro.Models;
using System;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Services
{
    public class TransacaoService : ITransacaoService
    {
        private readonly ITransacaoRepository _transacaoRepository;
        private readonly ICaixaRepository _caixaRepository;
        private readonly ITransacaoTefRepository _transacaoTefRepository;
        private readonly ITransacaoPixRepository _transacoesPixRepository;
        private readonly ITransacaoReembolsoRepository _transacaoReembolsoRepository;
        private readonly IRecargaParceiroAPI _recargaParceiroAPI;

        public TransacaoService(ITransacaoRepository transacaoRepository, ICaixaRepository caixaRepository, ITransacaoTefRepository transacaoTefRepository, ITransacaoPixRepository transacoesPixRepository, ITransacaoReembolsoRepository transacaoReembolsoRepository, IRecargaParceiroAPI recargaParceiroAPI)
        {
            _transacaoRepository = transacaoRepository;
            _caixaRepository = caixaRepository;
            _transacaoTefRepository = transacaoTefRepository;
            _transacoesPixRepository = transacoesPixRepository;
            _transacaoReembolsoRepository = transacaoReembolsoRepository;
            _recargaParceiroAPI = recargaParceiroAPI;
        }

        /// <summary>
        /// Every filter other than the date range can be null or empty; the repository decides how
        /// each one is applied.
        /// </summary>
        public IEnumerable<TransacoesCT> Obter(DateTime dataIni, DateTime dataFin, int? canal, string agenteTipo, string agente, string dispositivo, string caixa, string meioPagamento, int? situacao, int? reembolso)
        {
            return _transacaoRepository.Obter(dataIni, dataFin, canal, agenteTipo, agente, dispositivo, caixa, meioPagamento, situacao, reembolso);
        }

        public TransacoesCT Obter(decimal transacaoId)
        {
            return _transacaoRepository.Obter(transacaoId);
        }

        /// <summary>
        /// transacoesPix is used only when the original has ValPix above 0, and transacoesTef only
        /// otherwise. The caller must therefore supply a non-null record for the branch that will
        /// run. usuarioLogadoId is stored on the refund link.
        /// </summary>
        public void ReembolsarTransacao(decimal transacaoId, TransacoesTef transacoesTef, TransacoesPix transacoesPix, decimal usuarioLogadoId)
        {
            // Each flag turns true right after its step succeeds, so the catch block can tell how
            // far the refund got.
            bool transacaoIncluir = false,
                 recargaParceiroRealizarRecarga = false,
                 recargaParceiroConfirmarRecarga = false,
                 transacaoReembolsada = false,
                 transacaoReembolsoIncluir = false;

            TransacoesCT transacao = _transacaoRepository.Obter(transacaoId);

            if (transacao == null)
                throw new Exception($"Transação {transacaoId} não encontrada!");

            // A Reembolsado value of 1 blocks a second refund, and this check runs before anything
            // is written.
            if (transacao.Reembolsado == 1)
                throw new Exception($"Transação {transacaoId} já foi reembolsada!");

            // The request carries the card number and ValCt from the original, and sets Dinheiro
            // when ValDin is above 0. Its id is replaced with the new transaction's id before the
            // request is sent.
            RecargaRequest recargaRequest = new RecargaRequest() { TransacaoId = transacao.Transacao_Id, Cartoes = new RecargaCartaoRequest[] { new RecargaCartaoRequest() { NumeroCT = transacao.NumeroCt, Valor = transacao.ValCt } }, Dinheiro = transacao.ValDin > 0 };
            decimal novaTransacaoId = 0;

            try
            {
                // A POS device needs an open register for the same agent, user and device, and
                // the new transaction is booked to it.
                if (transacao.TipoDisp == (int)DispositivoTipo.Pos)
                {
                    Caixas caixa = _caixaRepository.ObterCaixaAberto(transacao.Agente_Id.Value, transacao.Usuario_Id.Value, transacao.Dispositivo_Id) ?? throw new Exception("Nenhum caixa aberto para a realização do\u00A0reembolso!");

                    transacao.Caixa_Id = caixa.Caixa_Id;
                }

                // The loaded original object itself is reused as the new row. Only the date, the
                // situation and, for POS, the register change before insertion, so the copy keeps
                // all other values of the original.
                transacao.Data = DateTime.Now;
                transacao.Situacao = (int)TransacaoSituacao.Confirmado;

                _transacaoRepository.Incluir(transacao);

                transacaoIncluir = true;
                // The new id is read back from transacao after Incluir, so the repository is
                // expected to write the generated id into it. This is the id the catch block
                // cancels.
                novaTransacaoId = transacao.Transacao_Id;

                recargaRequest.TransacaoId = novaTransacaoId;
                _recargaParceiroAPI.RealizarRecarga(recargaRequest);

                recargaParceiroRealizarRecarga = true;
                
                // A ValPix above 0 selects PIX, and the supplied PIX record is linked to the new
                // transaction with Situacao 1; otherwise the TEF record is linked. Example: ValPix
                // 0 with ValCt 50 takes the TEF branch.
                if(transacao.ValPix > 0)
                {
                    transacoesPix.AtmTransacao_Id = novaTransacaoId;
                    transacoesPix.Situacao = 1;
                    _transacoesPixRepository.Incluir(transacoesPix);
                }
                else
                {
                    transacoesTef.Transacao_Id = novaTransacaoId;
                    _transacaoTefRepository.Incluir(transacoesTef);
                }                

                // The original is flagged only after the payment record is saved, and the refund
                // link below ties the original to the new id.
                _transacaoRepository.Reembolsada(transacaoId, true);

                transacaoReembolsada = true;

                _transacaoReembolsoRepository.Incluir(new TransacoesReembolso() { Transacao_Reembolsada_Id = transacaoId, Transacao_Id = novaTransacaoId, Usuario_Id = usuarioLogadoId, DataHora = DateTime.Now });

                transacaoReembolsoIncluir = true;

                // Confirmation comes last, so an exception from any earlier step leaves the
                // recharge unconfirmed and leads to the cancellation paths below.
                _recargaParceiroAPI.ConfirmarRecarga(recargaRequest);

                recargaParceiroConfirmarRecarga = true;

            }
            catch (Exception ex)
            {
                // The new transaction is cancelled and the refund flag cleared only when the insert
                // ran and the refund was not completed; before the insert there is nothing to undo.
                if (transacaoIncluir && (!transacaoReembolsada || !transacaoReembolsoIncluir || !recargaParceiroConfirmarRecarga))
                {
                    _transacaoRepository.Cancelar(novaTransacaoId, ex.Message);
                    _transacaoRepository.Reembolsada(transacaoId, false);
                }

                // The partner is asked to cancel only a recharge that RealizarRecarga placed and
                // that was not confirmed; when it never succeeded (no open register, partner
                // refusal), nothing is sent to the partner.
                if (recargaParceiroRealizarRecarga && !recargaParceiroConfirmarRecarga)
                    _recargaParceiroAPI.CancelarRecarga(recargaRequest);

                // After the compensation calls, the caught exception is rethrown to the caller.
                throw ex;
            }            
        }


        public TransacoesCT ObterByIdTransacaoAdiq(string idTransacaoAdiq)
        {
            return _transacaoRepository.ObterByIdTransacaoAdiq(idTransacaoAdiq);
        }

        /// <summary>
        /// Returns only whether a local transaction already carries this BigPag id, which
        /// ConciliacaoService uses for the Conciliado flag; ObterByIdTransacaoAdiq above returns
        /// the record itself.
        /// </summary>
        public bool ByIdTransacaoAdiq(string idTransacaoAdiq)
        {
            return _transacaoRepository.ByIdTransacaoAdiq(idTransacaoAdiq);
        }
    }
}
