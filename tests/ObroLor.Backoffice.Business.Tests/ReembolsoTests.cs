/*
 * Drives TransacaoService.ReembolsarTransacao, which turns an original transaction into a new
 * refund transaction. It adds a TEF or Pix detail and a transacoesreembolso link, and places a
 * recharge with the partner API found at OBROLOR_RECARGA_URL or a local default. Calling
 * ConfirmarRecarga afterwards serves as a probe: its error message shows whether the service left
 * each recharge confirmed or cancelled at the partner. The first test follows the success path and
 * a repeated refund. The second follows three failures, checking that the new transaction ends up
 * cancelled and the original is not marked refunded.
 */
using Dapper;
using Npgsql;
using ObroLor.Backoffice.Business.Entities;
using ObroLor.Backoffice.Business.Repositories;
using ObroLor.Backoffice.Business.Services;
using ObroLor.Backoffice.Integration.RecargaParceiro;
using ObroLor.Backoffice.Integration.RecargaParceiro.Models;
using System;
using System.Linq;
using Xunit;

namespace ObroLor.Backoffice.Business.Tests
{
    public class ReembolsoTests
    {
        private static readonly string C = Ambiente.Conexao;
        private static readonly RecargaParceiroAPI Parceiro = new RecargaParceiroAPI(Environment.GetEnvironmentVariable("OBROLOR_RECARGA_URL") ?? "http://127.0.0.1:5082");
        /// <summary>
        /// This instance is shared internally and wired with every repository plus the partner,
        /// because a refund writes to transactions, registers, TEF, Pix and refund links.
        /// </summary>
        internal static readonly TransacaoService Servico = new TransacaoService(new TransacaoRepository(C), new CaixaRepository(C), new TransacaoTefRepository(C), new TransacaoPixRepository(C), new TransacaoReembolsoRepository(C), Parceiro);

        /// <summary>
        /// Base records, register 7 open for agent 901, user 901 on POS 902, and originals of 10: 90001 credit on the ATM,
        /// 90002 and 90003 Pix on the POS, 90004 credit on the ATM with an empty card number
        /// </summary>
        private static void Semear()
        {
            Ambiente.Semear();
            Ambiente.Executar("INSERT INTO caixas (caixa_id, agente_id, usuario_id, dispositivo_id, dataabertura) VALUES (7, 901, 901, 902, '2024-06-03')");
            // valcred is 10 minus the Pix amount, so 90002 and 90003 are paid fully by Pix and
            // 90001 and 90004 fully by credit. The transacoesct row copies ct as the card-line
            // number.
            foreach (var (id, disp, pix, ct) in new[] { (90001, 901, 0, "CT1"), (90002, 902, 10, "CT2"), (90003, 902, 10, "CT3"), (90004, 901, 0, "") })
                Ambiente.Executar(@"
                    INSERT INTO transacoes (transacao_id, data, canal, dispositivo_id, agente_id, usuario_id, valcred, valpix, valtransacao, meiopagamento, tipo, situacao)
                    VALUES (@id, '2024-06-03', 1, @disp, 901, 901, 10 - @pix, @pix, 10, 2, 1, 1);
                    INSERT INTO transacoesct VALUES (@id, @id, @ct, 10)", new { id, disp, pix, ct });
        }

        /// <summary>
        /// The window runs from yesterday to tomorrow with every filter null. The seeded originals
        /// are dated 2024-06-03, so only transactions made by the refund calls show up here.
        /// </summary>
        private static TransacoesCT[] Novas() => Servico.Obter(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1), null, null, null, null, null, null, null, null).ToArray();

        /// <summary>
        /// The partner call is expected to throw; its message tells the state in which the service
        /// left that recharge.
        /// </summary>
        private static string Confirmar(decimal id) => Assert.ThrowsAny<Exception>(() => Parceiro.ConfirmarRecarga(new RecargaRequest { TransacaoId = id })).Message;

        [Fact]
        public void Reembolsar_TefOuPix_MarcaOriginalGravaVinculoEConfirmaNoParceiro()
        {
            Semear();

            // The last argument is the refunding user's id, which later shows up as usuario_id in
            // transacoesreembolso.
            Servico.ReembolsarTransacao(90001, new TransacoesTef { NsuHost = "T1" }, null, 5);
            Servico.ReembolsarTransacao(90002, null, new TransacoesPix { Integracao_ID = "P1" }, 6);

            var novas = Novas();
            var (tef, pix) = (novas[0], novas[1]);
            // Each refund is situação 1, flagged as a refund, and copies the original's card
            // number, value and device. Only the Pix one, on device 902, gets register 7, which is
            // open on that device; the ATM refund has no register.
            Assert.Equal("1 1 CT1 10 901  | 1 1 CT2 10 902 7", string.Join(" | ", novas.Select(t => $"{t.Situacao} {t.Reembolso} {t.NumeroCt} {t.ValCt:0} {t.Dispositivo_Id} {t.Caixa_Id}")));
            Assert.Equal("T1", new TransacaoTefService(new TransacaoTefRepository(C)).Obter(tef.Transacao_Id).NsuHost);
            var detalhePix = new TransacaoPixService(new TransacaoPixRepository(C)).Obter(pix.Transacao_Id);
            Assert.Equal(("P1", 1m), (detalhePix.Integracao_ID, detalhePix.Situacao));
            // Only the two refunded originals get Reembolsado 1; 90003 stays 0.
            Assert.Equal((1, 1, 0), (Servico.Obter(90001).Reembolsado, Servico.Obter(90002).Reembolsado, Servico.Obter(90003).Reembolsado));
            using (var conexao = new NpgsqlConnection(C))
                Assert.Equal(new[] { $"90001 {tef.Transacao_Id} 5", $"90002 {pix.Transacao_Id} 6" },
                    conexao.Query<string>("SELECT transacao_reembolsada_id || ' ' || transacao_id || ' ' || usuario_id FROM transacoesreembolso ORDER BY 1"));
            // The service already confirmed both recharges with the partner, so a second
            // confirmation is refused.
            Assert.Equal($"Recarga {tef.Transacao_Id} já confirmada", Confirmar(tef.Transacao_Id));
            Assert.Equal($"Recarga {pix.Transacao_Id} já confirmada", Confirmar(pix.Transacao_Id));

            // A second refund of 90001 is refused, and the count below proves no third transaction
            // was created.
            Assert.Equal("Transação 90001 já foi reembolsada!", Assert.ThrowsAny<Exception>(() => Servico.ReembolsarTransacao(90001, new TransacoesTef(), null, 5)).Message);
            Assert.Equal(2, Novas().Length);
        }

        [Fact]
        public void Reembolsar_Falhas_CancelamANovaEMantemOriginalNaoReembolsada()
        {
            Semear();
            // With every register closed, a refund that needs one, like the Pix refund of 90003 on
            // device 902, has nowhere to go.
            Ambiente.Executar("UPDATE caixas SET situacao = 1");
            string Falha(decimal id, string cartao = null) =>
                Assert.ThrowsAny<Exception>(() => Servico.ReembolsarTransacao(id, new TransacoesTef { NumeroCartao = cartao }, new TransacoesPix(), 1)).Message;

            Assert.Equal("Nenhum caixa aberto para a realização do\u00A0reembolso!", Falha(90003));
            Assert.Empty(Novas());

            // 90004 has an empty card number. Unlike the register failure, this refusal comes
            // after the new transaction was inserted, so exactly one cancelled row remains with
            // the message as its motivocancelamento.
            Assert.Equal("Número do cartão não informado", Falha(90004));
            var recusada = Novas().Single();
            using (var conexao = new NpgsqlConnection(C))
                Assert.Equal("Número do cartão não informado", conexao.ExecuteScalar<string>("SELECT motivocancelamento FROM transacoes WHERE transacao_id = @Transacao_Id", recusada));

            // The detail insert fails after the partner placed the recharge: it must be cancelled there.
            Falha(90001, new string('9', 31));
            // Last relies on the newest transaction being listed after the refused one.
            var falhou = Novas().Last();
            Assert.Equal($"Recarga {falhou.Transacao_Id} já cancelada", Confirmar(falhou.Transacao_Id));

            Assert.Equal(new[] { "Cancelado", "Cancelado" }, Novas().Select(t => t.SituacaoDesc));
            // The refused refund keeps no TEF detail.
            Assert.Null(new TransacaoTefService(new TransacaoTefRepository(C)).Obter(recusada.Transacao_Id));
            // None of the three failures marks its original as refunded.
            Assert.All(new[] { 90001m, 90003m, 90004m }, id => Assert.Equal(0, Servico.Obter(id).Reembolsado));
        }
    }
}
