/*
 * Checks the TEF and Pix detail lookups, by transaction and by NSU or integration id, and the
 * acquirer reconciliation that marks the parent transaction. Semear, Dia and Servico come from
 * TransacaoServiceTests through the static using. The second test covers the app-side detail
 * tables, keyed by recharge id and by NSU plus card number.
 */
using Dapper;
using Npgsql;
using ObroLor.Backoffice.Business.Entities;
using ObroLor.Backoffice.Business.Repositories;
using ObroLor.Backoffice.Business.Services;
using Xunit;
using static ObroLor.Backoffice.Business.Tests.TransacaoServiceTests;

namespace ObroLor.Backoffice.Business.Tests
{
    public class TransacaoDetalheTests
    {
        [Fact]
        public void TefEPix_PorTransacaoEPorNsu_ConciliarMarcaATransacao()
        {
            decimal[] ids = Semear();
            var registroTef = new TransacoesTef { Transacao_Id = ids[0], NsuHost = "N1", DataAutorizacao = Dia };
            // Incluir fills Transacao_Tef_Id on registroTef, and the read-back below is compared
            // against it.
            new TransacaoTefRepository(Ambiente.Conexao).Incluir(registroTef);
            new TransacaoPixRepository(Ambiente.Conexao).Incluir(new TransacoesPix { AtmTransacao_Id = ids[1], Integracao_ID = "P1" });
            var tef = new TransacaoTefService(new TransacaoTefRepository(Ambiente.Conexao));
            var pix = new TransacaoPixService(new TransacaoPixRepository(Ambiente.Conexao));

            Assert.Equal((registroTef.Transacao_Tef_Id, "N1"), (tef.Obter(ids[0]).Transacao_Tef_Id, tef.Obter(ids[0]).NsuHost));
            // For Pix, ObterByNsu matches on Integracao_ID.
            Assert.Equal((ids[0], ids[1]), (tef.ObterByNsu("N1").Transacao_Id, pix.ObterByNsu("P1").AtmTransacao_Id));
            Assert.Equal("P1", pix.Obter(ids[1]).Integracao_ID);
            // Lookups do not cross tables: the TEF NSU search does not find the Pix integration
            // id, and a Pix read by the TEF transaction's id is null.
            Assert.Null(tef.ObterByNsu("P1"));
            Assert.Null(pix.Obter(ids[0]));

            Assert.False(Servico.ByIdTransacaoAdiq("A1"));
            // Conciliar stores the acquirer id and fee on the detail. The parent transaction,
            // found through ObterByIdTransacaoAdiq or ByIdTransacaoAdiq, then reports
            // Conciliado_Adiq 1 and that fee, for both the TEF and the Pix route.
            tef.Conciliar(ids[0], "A1", 1.25m);
            pix.Conciliar(ids[1], "A2", 0.5m);

            var t = Servico.ObterByIdTransacaoAdiq("A2");
            Assert.Equal((ids[1], (short)1, 0.5m), (t.Transacao_Id, t.Conciliado_Adiq, t.ValorTaxa_Adiq));
            Assert.True(Servico.ByIdTransacaoAdiq("A1"));
            Assert.Null(Servico.ObterByIdTransacaoAdiq("A3"));
            // The third transaction had no detail reconciled, so it stays at 0.
            Assert.Equal(0, Servico.Obter(ids[2]).Conciliado_Adiq);
        }

        [Fact]
        public void App_PorRecargaNsuECartao_ConciliarGuardaIdETaxa()
        {
            Ambiente.Limpar();
            // Both app TEF rows share NSU N2, so only the card number tells transaction 89 apart
            // from 88.
            Ambiente.Executar("INSERT INTO transacoesapptef (transacao_id, nsuhost, numerocartao) VALUES (88, 'N2', '4111**1111'), (89, 'N2', '5555**2222')");
            new TransacaoAppPixRepository(Ambiente.Conexao).Incluir(new TransacoesAppPix { Recarga_Id = 77, Integracao_ID = "AP1" });
            var appPix = new TransacaoAppPixService(new TransacaoAppPixRepository(Ambiente.Conexao));
            var appTef = new TransacaoAppTefService(new TransacaoAppTefRepository(Ambiente.Conexao));

            Assert.Equal(("AP1", 77m), (appPix.Obter(77).Integracao_ID, appPix.ObterByNsu("AP1").Recarga_Id));
            Assert.Equal(("N2", 89m), (appTef.Obter(88).NsuHost, appTef.ObterByNsuAndNrCartao("N2", "5555**2222").Transacao_Id));
            Assert.Null(appTef.ObterByNsuAndNrCartao("N2", "0000"));

            appPix.Conciliar(77, "B1", 0.3m);
            appTef.Conciliar(89, "B2", 2m);

            // Row 88 was never reconciled and has a null acquirer id, so the filter leaves exactly
            // one row from each table.
            using (var conexao = new NpgsqlConnection(Ambiente.Conexao))
                Assert.Equal(new[] { "B1 0.30", "B2 2.00" }, conexao.Query<string>(@"SELECT id_transacao_adiq || ' ' || valortaxa_adiq FROM transacoesapppix
                    UNION ALL SELECT id_transacao_adiq || ' ' || valortaxa_adiq FROM transacoesapptef WHERE id_transacao_adiq IS NOT NULL ORDER BY 1"));
        }
    }
}
