/*
 * Checks the cash-register queries of CaixaService and the title queries of CaixaTituloService.
 * Register searches take whole days from the given dates, lists of agent and user ids separated by
 * commas, and an optional situation; null or empty lists apply no filter. Titles get Pago and
 * Vencido flags worked out from the payment and due dates against today, and can be filtered by
 * those flags, by generation and due periods, by agent type and by agents.
 */
using ObroLor.Backoffice.Business.Repositories;
using ObroLor.Backoffice.Business.Services;
using System;
using System.Linq;
using Xunit;

namespace ObroLor.Backoffice.Business.Tests
{
    public class CaixaServiceTests
    {
        [Fact]
        public void Obter_FiltraPorDiasInteirosAgentesUsuariosESituacao()
        {
            Ambiente.Semear();
            Ambiente.Executar(@"
                INSERT INTO agenteusuarios (usuario_id, nome, agente_id) VALUES (902, 'Ana', 902);
                INSERT INTO caixas (caixa_id, agente_id, usuario_id, dispositivo_id, dataabertura, situacao) VALUES
                    (1, 901, 901, 902, '2024-03-10 23:59', 0), (2, 902, 902, 901, '2024-03-10 08:00', 1),
                    (3, 901, 901, 902, '2024-03-11 00:00', 0), (4, 901, 901, 901, '2024-03-09 23:59', 0)");
            var servico = new CaixaService(new CaixaRepository(Ambiente.Conexao));
            var dia = new DateTime(2024, 3, 10, 15, 0, 0);
            decimal[] Ids(string agente, string usuario, int? situacao, int dias = 0) =>
                servico.Obter(dia, dia.AddDays(dias), agente, usuario, situacao).Select(c => c.Caixa_Id).ToArray();

            // dia is 2024-03-10 15:00, yet the registers opened at 08:00 and at 23:59 that day are
            // both kept. The ones at 00:00 on the 11th and 23:59 on the 9th are left out. Register
            // 2 opened earlier and comes first.
            Assert.Equal(new decimal[] { 2, 1 }, Ids(null, null, null));
            // With one extra day, agents 901 and 902 and user 902 leave only register 2. The agent
            // list may have spaces after the commas.
            Assert.Equal(new decimal[] { 2 }, Ids("901, 902", "902", null, 1));
            // An empty user string applies no filter. Situation 0 over the 10th and 11th keeps
            // registers 1 and 3.
            Assert.Equal(new decimal[] { 1, 3 }, Ids("901", "", 0, 1));
            Assert.Equal(new decimal[] { 2 }, Ids(null, null, 1));

            // Register 2 has situation 1, shown as Fechado. Its device 901 is ATM Centro.
            var caixa = servico.Obter(dia, dia, "902", null, null).Single();
            Assert.Equal(("Banca da Maria", "Revendedor", "Ana", "ATM Centro", "Fechado"), (caixa.Agente, caixa.AgenteTipo, caixa.Usuario, caixa.Dispositivo, caixa.SituacaoDesc));
        }

        [Fact]
        public void Titulos_PagoEVencidoCalculadosEFiltrados()
        {
            Ambiente.Semear();
            Ambiente.Executar(@"
                INSERT INTO agentetipos VALUES (902, 'Banca', 1);
                UPDATE agentes SET agentetipo_id = 902 WHERE agente_id = 902;
                INSERT INTO caixastitulos (caixa_fcht_tit_id, agente_id, datageracao, dataemissao, datavencimento, datapagamento) VALUES
                    (1, 901, current_date - 5, current_date, current_date - 2, current_date), (2, 901, current_date - 5, current_date, current_date - 1, NULL),
                    (3, 901, current_date - 1, current_date, current_date, NULL), (4, 902, now(), current_date, current_date + 3, NULL)");
            var servico = new CaixaTituloService(new CaixaTituloRepository(Ambiente.Conexao));
            var hoje = DateTime.Today;
            decimal[] Ids(DateTime? gIni, DateTime? gFin, DateTime? vIni, DateTime? vFin, string tipo, string agente, int? pago, int? vencido) =>
                servico.Obter(gIni, gFin, vIni, vFin, tipo, agente, pago, vencido).Select(t => t.Caixa_Fcht_Tit_Id).ToArray();

            // Unfiltered, title 1 is paid; title 2 is unpaid and was due yesterday, so it is
            // overdue. Title 3 is due today and title 4 in three days, so neither is overdue.
            Assert.Equal(new[] { "1 0 Sim Não", "0 1 Não Sim", "0 0 Não Não", "0 0 Não Não" },
                servico.Obter(null, null, null, null, null, null, null, null).Select(t => $"{t.Pago} {t.Vencido} {t.PagoDesc} {t.VencidoDesc}"));
            Assert.Equal(new decimal[] { 1 }, Ids(null, null, null, null, null, null, 1, null));
            Assert.Equal(new decimal[] { 2 }, Ids(null, null, null, null, null, null, null, 1));
            // Pago 0 together with vencido 0 keeps only titles that are neither paid nor overdue.
            Assert.Equal(new decimal[] { 3, 4 }, Ids(null, null, null, null, null, null, 0, 0));
            // Title 4 was generated today, and its agent 902 was moved to type 902. Here the agent
            // list has no spaces.
            Assert.Equal(new decimal[] { 4 }, Ids(hoje, hoje, null, null, "902", "901,902", null, null));
            // With only the upper generation bound set to yesterday, titles 1 to 3 remain, all of
            // type 901.
            Assert.Equal(new decimal[] { 1, 2, 3 }, Ids(null, hoje.AddDays(-1), null, null, "901", null, null, null));
            // A due period from yesterday to today keeps titles 2 and 3. Title 1 was due two days
            // ago.
            Assert.Equal(new decimal[] { 2, 3 }, Ids(null, null, hoje.AddDays(-1), hoje, null, "901", null, null));
        }
    }
}
