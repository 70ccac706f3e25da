/*
 * Checks the movement service's period listing for one agent and its current-account statement.
 * The statement opens with a previous-balance line and carries a running balance. Servico()
 * reseeds, adds movement type 1 and inserts four movements placed around Dia, so that the period
 * edges decide what each query returns.
 */
using ObroLor.Backoffice.Business.Entities;
using ObroLor.Backoffice.Business.Repositories;
using ObroLor.Backoffice.Business.Services;
using System;
using System.Linq;
using Xunit;

namespace ObroLor.Backoffice.Business.Tests
{
    public class MovimentoServiceTests
    {
        private static readonly DateTime Dia = new DateTime(2024, 5, 10);

        private static MovimentoService Servico()
        {
            Ambiente.Semear();
            Ambiente.Executar("INSERT INTO movtipos VALUES (1, 'Venda')");
            var servico = new MovimentoService(new MovimentoRepository(Ambiente.Conexao));
            // For agent 901 there is a credit of 100 at 23:00 the day before Dia, a credit of 50
            // at 09:00 on Dia, and a debit of 30 at 23:00 on Dia+1. Agent 902 gets a credit of 7,
            // which the agent filter must drop.
            foreach (var (agente, data, dc, valor) in new[] { (901m, Dia.AddHours(-1), "C", 100m), (901m, Dia.AddDays(1).AddHours(23), "D", 30m), (901m, Dia.AddHours(9), "C", 50m), (902m, Dia, "C", 7m) })
                servico.Incluir(new Movimentos { MovTipo_Id = 1, Agente_Id = agente, DataMov = data, DataLanc = data, DC = dc, Valor = valor });
            return servico;
        }

        [Fact]
        public void IncluirEObter_MovimentosDoAgenteNoPeriodoEmOrdemDeData()
        {
            var servico = Servico();
            var movimento = new Movimentos { MovTipo_Id = 1, Agente_Id = 901, DataMov = Dia.AddHours(20), DataLanc = Dia, DC = "C", Valor = 5, Historico = "H" };
            servico.Incluir(movimento);

            // The hours in the period are ignored. The 09:00 credit on Dia and the 23:00 debit on
            // Dia+1 are both included, while the previous day's credit is not. Rows come in
            // DataMov order, and a debit shows as ValorC 0 with a negative ValorD.
            var movimentos = servico.Obter(Dia.AddHours(12), Dia.AddDays(1), 901).ToList();

            Assert.Equal(new[] { "C 50 0 Venda Loja Centro", "C 5 0 Venda Loja Centro", "D 0 -30 Venda Loja Centro" }, movimentos.Select(m => $"{m.DC} {m.ValorC:0} {m.ValorD:0} {m.MovTipo} {m.Agente}"));
            Assert.Equal((movimento.Mov_Id, "H"), (movimentos[1].Mov_Id, movimentos[1].Historico));
        }

        [Fact]
        public void ContaCorrente_SaldoAnteriorESaldoCorrente_VazioSemMovimento()
        {
            var servico = Servico();

            var extrato = servico.ObterContaCorrente(Dia, Dia.AddDays(1), 901).ToList();

            // The first row has Mov_Id 0 and carries the 100 credited before Dia as both value and
            // balance. The running balance then goes 100+50=150 and 150-30=120. A later window
            // with no movements returns nothing at all, not even the 120 opening balance.
            Assert.Equal(new[] { "Saldo Anterior 100 100", "Venda 50 150", "Venda -30 120" }, extrato.Select(e => $"{e.MovTipo} {(e.Mov_Id == 0 ? e.Valor : e.ValorC + e.ValorD):0} {e.ValorSaldo:0}"));
            Assert.Empty(servico.ObterContaCorrente(Dia.AddDays(2), Dia.AddDays(3), 901));
        }
    }
}
