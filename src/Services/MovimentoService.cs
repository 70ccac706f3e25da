/*
 * Records agent movements and builds an agent's running statement from them. Incluir and Obter
 * pass straight to IMovimentoRepository. ObterContaCorrente combines the repository's opening
 * balance at the start date with Obter's movements for the range. It produces an opening row
 * followed by one row per movement, each carrying the cumulative balance. Every method rethrows
 * failures as a new base Exception carrying only the original message.
 */
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObroLor.Backoffice.Business.Services
{
    public class MovimentoService : IMovimentoService
    {
        private readonly IMovimentoRepository _movimentoRepository;

        public MovimentoService(IMovimentoRepository movimentoRepository)
        {
            _movimentoRepository = movimentoRepository;
        }

        public void Incluir(Movimentos movimento)
        {
            try
            {
                _movimentoRepository.Incluir(movimento);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public IEnumerable<Movimentos> Obter(DateTime dataIni, DateTime dataFin, decimal idAgente)
        {
            try
            {
                return _movimentoRepository.Obter(dataIni, dataFin, idAgente);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Errors from Obter are already wrapped once and are wrapped again here; the message text
        /// reaches the caller unchanged.
        /// </summary>
        public IEnumerable<AgenteContaCorrente> ObterContaCorrente(DateTime dataIni, DateTime dataFin, decimal idAgente)
        {
            try
            {
                // The balance before dataIni comes from the repository, not from summing the
                // movements loaded below.
                decimal saldoCalculado = _movimentoRepository.ObterSaldoInicial(dataIni, idAgente);

                List<AgenteContaCorrente> contaCorrente = new List<AgenteContaCorrente>();
                IEnumerable<Movimentos> movimentos = Obter(dataIni, dataFin, idAgente);

                // With no movements in the range the result is empty, so the opening balance is
                // not returned on its own.
                if (movimentos.Any())
                {
                    decimal saldoAtual = saldoCalculado;

                    // The opening row takes its agent and dates from the first movement the
                    // repository returns, set one second earlier so it sorts ahead of that
                    // movement. Its DC is D for a negative balance and C otherwise, zero included.
                    // Its debit and credit columns are 0.
                    contaCorrente.Add(new AgenteContaCorrente
                    {
                        ValorSaldo = saldoAtual,
                        Mov_Id = 0,
                        MovTipo_Id = 0,
                        MovTipo = "Saldo Anterior",                        
                        Agente_Id = movimentos.First().Agente_Id,
                        Agente = movimentos.First().Agente,
                        DataMov = movimentos.First().DataMov.AddSeconds(-1),
                        DataLanc = movimentos.First().DataLanc.AddSeconds(-1),
                        DC = saldoCalculado < 0 ? "D" : "C",
                        Valor = saldoCalculado,
                        ValorD = 0,
                        ValorC = 0,
                        Identificador = 0,
                        Historico = "Saldo Anterior",
                        Caixa_Fcht_Id = null,
                        Caixa_Fcht_Tit_Id = null,
                        Consolidado = 1,
                        Dispositivo_Id = null
                    });

                    foreach (Movimentos mov in movimentos)
                    {
                        // Adds ValorC for a C movement and ValorD for anything else, and nothing
                        // is subtracted, so a debit lowers the balance only if its ValorD is
                        // negative. Example: an opening balance of 100 plus a C movement with
                        // ValorC 50 gives 150; a following D movement with ValorD -30 gives 120.
                        saldoAtual += mov.DC == "C" ? mov.ValorC : mov.ValorD;

                        contaCorrente.Add(new AgenteContaCorrente()
                        {
                            ValorSaldo = saldoAtual,
                            Mov_Id = mov.Mov_Id,
                            MovTipo_Id = mov.MovTipo_Id,
                            MovTipo = mov.MovTipo,
                            Agente_Id = mov.Agente_Id,
                            Agente = mov.Agente,
                            DataMov = mov.DataMov,
                            DataLanc = mov.DataLanc,
                            DC = mov.DC,
                            Valor = mov.Valor,
                            ValorD = mov.ValorD,
                            ValorC = mov.ValorC,
                            Identificador = mov.Identificador,
                            Historico = mov.Historico,
                            Caixa_Fcht_Id = mov.Caixa_Fcht_Id,
                            Caixa_Fcht_Tit_Id = mov.Caixa_Fcht_Tit_Id,
                            Consolidado = mov.Consolidado,
                            Dispositivo_Id = mov.Dispositivo_Id
                        });

                    }
                }

                return contaCorrente;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
