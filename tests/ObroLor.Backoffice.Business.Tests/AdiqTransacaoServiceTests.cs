/*
 * Checks that AdiqTransacaoService.Obter selects records by whole days of DataHora and filters by
 * the conciliado flag, where 2 returns both reconciled and unreconciled records.
 */
using ObroLor.Backoffice.Business.Entities;
using ObroLor.Backoffice.Business.Repositories;
using ObroLor.Backoffice.Business.Services;
using System;
using System.Linq;
using Xunit;

namespace ObroLor.Backoffice.Business.Tests
{
    public class AdiqTransacaoServiceTests
    {
        [Fact]
        public void IncluirEObter_PorPeriodoEMarcaDeConciliado()
        {
            Ambiente.Limpar();
            var servico = new AdiqTransacaoService(new AdiqTransacaoRepository(Ambiente.Conexao));
            var dia = new DateTime(2024, 7, 1);
            // The rows fall at 23:00 on day 1, at 23:00 on day 2 and at 00:00 on day 3. With the
            // end date dia+1, the 23:00 row of day 2 is kept and the midnight row of day 3 is not,
            // so the end bound covers the whole end day.
            var registros = new[] { (dia.AddHours(23), 1), (dia.AddDays(1).AddHours(23), 0), (dia.AddDays(2), 1) }
                .Select(r => new AdiqTransacao { IdTransacao = "X", DataHora = r.Item1, DataHoraReg = dia, Conciliado = r.Item2 }).ToList();
            registros.ForEach(servico.Incluir);
            // Ids are printed relative to the first inserted record, so the expected strings do
            // not depend on the absolute values Incluir assigns.
            string Obter(int conciliado) => string.Join(" ", servico.Obter(dia.AddHours(12), dia.AddDays(1), conciliado).Select(r => $"{r.AdiqTransacao_Id - registros[0].AdiqTransacao_Id}{r.ConciliadoDesc}"));

            Assert.Equal("0Sim 1Não", Obter(2));
            Assert.Equal("0Sim", Obter(1));
            Assert.Equal("1Não", Obter(0));
        }
    }
}
