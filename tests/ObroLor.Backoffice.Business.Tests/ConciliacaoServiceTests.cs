/*
 * Runs ConciliacaoService against the BigPag transactions API at OBROLOR_BIGPAG_URL, or a local
 * port, together with the seeded database. The first test checks which payments are fetched, how
 * their fields are filled and which ones count as already reconciled. The second test runs
 * Concilar over the fetched payments. It then reads the Adiq records, the ATM transactions and the
 * app Pix and TEF tables to see which local record each payment was paired with and which fee was
 * written.
 */
using Dapper;
using Npgsql;
using ObroLor.Backoffice.Business.Repositories;
using ObroLor.Backoffice.Business.Services;
using ObroLor.Backoffice.Integration.BigPag;
using System;
using System.Linq;
using Xunit;

namespace ObroLor.Backoffice.Business.Tests
{
    public class ConciliacaoServiceTests
    {
        private static readonly string C = Ambiente.Conexao;
        private static readonly DateTime Ini = new DateTime(2026, 12, 1), Fim = new DateTime(2026, 12, 2);
        /// <summary>
        /// The service and its collaborators are built once and shared by both tests.
        /// ReembolsoTests.Servico is also used in the second test to read the ATM transactions
        /// back.
        /// </summary>
        private static readonly ConciliacaoService Servico = new ConciliacaoService(
            new BigPagAPI(Environment.GetEnvironmentVariable("OBROLOR_BIGPAG_URL") ?? "http://127.0.0.1:5081"),
            new TransacaoAppPixService(new TransacaoAppPixRepository(C)), new TransacaoPixService(new TransacaoPixRepository(C)),
            new TransacaoAppTefService(new TransacaoAppTefRepository(C)), new TransacaoTefService(new TransacaoTefRepository(C)),
            ReembolsoTests.Servico, new ConciliacaoRepository(C));

        [Fact]
        public void ObterPagamentos_Empresa1228CapturadosOuConciliados_PixSemCartao_FiltroDeConciliado()
        {
            Ambiente.Semear();
            // Transaction 80003 carries id_transacao_adiq bp-1003, which is what makes that
            // payment count as reconciled.
            Ambiente.Executar("INSERT INTO transacoes (transacao_id, data, canal, dispositivo_id, meiopagamento, tipo, id_transacao_adiq) VALUES (80003, '2026-12-01', 1, 901, 2, 1, 'bp-1003')");
            string Ids(bool? conciliado, int dias = 1) => string.Join(" ", Servico.ObterPagamentosBigPag(Ini, Ini.AddDays(dias), conciliado).Select(p => p.Id));

            var pagamentos = Servico.ObterPagamentosBigPag(Ini, Fim, null);

            // Six payments fall within 1 to 2 December.
            Assert.Equal("bp-1001 bp-1002 bp-1003 bp-1004 bp-1005 bp-1006", string.Join(" ", pagamentos.Select(p => p.Id)));
            Assert.Equal("PIX Pix 50.00 49.50 2026-12-01T09:10:00 770001 PX1001 Ana Lima Capturado False", FormattableString.Invariant(
                $"{pagamentos[0].MeioPagamento} {pagamentos[0].Bandeira} {pagamentos[0].ValorBruto} {pagamentos[0].ValorLiquido} {pagamentos[0].DataHora:s} {pagamentos[0].Nsu} {pagamentos[0].Autorizacao} {pagamentos[0].NomePagador} {pagamentos[0].Status} {pagamentos[0].Conciliado}"));
            // A Pix payment carries no card, so CartaoMask stays null.
            Assert.Null(pagamentos[0].CartaoMask);
            // pagamentos[2] is bp-1003, which is reconciled through transaction 80003.
            Assert.Equal("Crédito 522222******2222 ATM-901 True", $"{pagamentos[3].MeioPagamento} {pagamentos[3].CartaoMask} {pagamentos[3].SerialDispositivo} {pagamentos[2].Conciliado}");
            Assert.Equal("bp-1003", Ids(true));
            Assert.Equal("bp-1001 bp-1002 bp-1004 bp-1005 bp-1006", Ids(false));
            // With the end date equal to the start, bp-1005 and bp-1006 drop out, so they lie
            // outside 1 December.
            Assert.Equal("bp-1001 bp-1002 bp-1004", Ids(false, 0));
        }

        [Fact]
        public void Concilar_PixAppOuAtm_CreditoAppPorNsuECartaoOuTef_DebitoTef_SemParNaoConciliado()
        {
            Ambiente.Semear();
            // 80001 holds decoys with the NSUs of the app Pix and app card payments; app 504 has the NSU of bp-1004 with another card,
            // app 505 the NSU and card of the debit bp-1005.
            Ambiente.Executar(@"
                INSERT INTO transacoes (transacao_id, data, canal, dispositivo_id, meiopagamento, tipo) SELECT i, '2026-12-01', 1, 901, 1, 1 FROM unnest(ARRAY[80001, 80002, 80004, 80005]) i;
                INSERT INTO transacoespix (atmtransacao_pix_id, atmtransacao_id, integracao_id) VALUES (80001, 80001, '770001'), (80002, 80002, '770002');
                INSERT INTO transacoestef (transacao_tef_id, transacao_id, nsuhost) VALUES (80001, 80001, '770003'), (80004, 80004, '770004'), (80005, 80005, '770005');
                INSERT INTO transacoesapppix (recarga_pix_id, recarga_id, integracao_id) VALUES (501, 501, '770001');
                INSERT INTO transacoesapptef (transacao_id, nsuhost, numerocartao) VALUES (503, '770003', '411111******1111'), (504, '770004', '522222******0000'), (505, '770005', '636368******3333')");

            // Concilar receives both days' payments, unfiltered by reconciliation state.
            Servico.Concilar(Servico.ObterPagamentosBigPag(Ini, Fim, null));

            // Both bp-1001 and ATM Pix 80001 carry NSU 770001, yet bp-1001 pairs with app Pix 501.
            // bp-1002 pairs with ATM Pix 80002 and bp-1003 with app card 503. bp-1004 pairs with
            // ATM TEF 80004 because the card of app record 504 differs. The debit bp-1005 pairs
            // with TEF 80005 even though app record 505 matches its NSU and card. bp-1006 has no
            // match and stays Não, but its fee is still stored.
            Assert.Equal(new[] { "bp-1001 Sim  501 0.50", "bp-1002 Sim 80002  0.30", "bp-1003 Sim  503 2.50", "bp-1004 Sim 80004  2.00", "bp-1005 Sim 80005  0.60", "bp-1006 Não   0.75" },
                new AdiqTransacaoService(new AdiqTransacaoRepository(C)).Obter(Ini, Fim, -1).Select(r => FormattableString.Invariant($"{r.IdTransacao} {r.ConciliadoDesc} {r.AtmTransacao_Id} {r.Recarga_Id} {r.ValTaxa}")));
            // The paired ATM transactions receive the Adiq fee and conciliado 1. Decoy 80001 keeps
            // 0.
            Assert.Equal("80002 0.30 1 | 80004 2.00 1 | 80005 0.60 1 | 0", string.Join(" | ", new[] { "bp-1002", "bp-1004", "bp-1005" }
                .Select(id => ReembolsoTests.Servico.ObterByIdTransacaoAdiq(id)).Select(t => FormattableString.Invariant($"{t.Transacao_Id} {t.ValorTaxa_Adiq} {t.Conciliado_Adiq}"))
                .Append(ReembolsoTests.Servico.Obter(80001).Conciliado_Adiq.ToString())));
            // Only app records 501 and 503 get the Adiq id and fee. concat_ws skips the null
            // columns of 504 and 505, which leaves just their ids.
            using (var conexao = new NpgsqlConnection(C))
                Assert.Equal(new[] { "501 bp-1001 0.50", "503 bp-1003 2.50", "504", "505" }, conexao.Query<string>(@"
                    SELECT concat_ws(' ', recarga_id, id_transacao_adiq, valortaxa_adiq) FROM transacoesapppix
                    UNION ALL SELECT concat_ws(' ', transacao_id, id_transacao_adiq, valortaxa_adiq) FROM transacoesapptef ORDER BY 1"));
        }
    }
}
