/*
 * Checks TransacaoService's filtered listing and its lookup by id with joined names and
 * descriptions. Semear is also used by TransacaoDetalheTests. It adds agent type 902 and register
 * 1 on device 901, then three transactions and a refund link, and returns the transaction ids in
 * insertion order. Servico gets only the transaction repository and null for the rest, which these
 * read-only checks never touch.
 */
using ObroLor.Backoffice.Business.Entities;
using ObroLor.Backoffice.Business.Enums;
using ObroLor.Backoffice.Business.Repositories;
using ObroLor.Backoffice.Business.Services;
using System;
using System.Linq;
using Xunit;

namespace ObroLor.Backoffice.Business.Tests
{
    public class TransacaoServiceTests
    {
        internal static readonly DateTime Dia = new DateTime(2024, 6, 3);
        internal static readonly TransacaoService Servico = new TransacaoService(new TransacaoRepository(Ambiente.Conexao), null, null, null, null, null);

        /// <summary>
        /// Base records, a register 1 of agent 901 and transactions: ATM of 901 (cash, confirmed), POS of 902 (Pix, type 902) and
        /// the refund of the first one
        /// </summary>
        internal static decimal[] Semear()
        {
            Ambiente.Semear();
            Ambiente.Executar(@"
                INSERT INTO agentetipos VALUES (902, 'Banca', 1);
                UPDATE agentes SET agentetipo_id = 902 WHERE agente_id = 902;
                INSERT INTO caixas (caixa_id, agente_id, usuario_id, dispositivo_id, dataabertura) VALUES (1, 901, 901, 901, '2024-06-03')");
            var repositorio = new TransacaoRepository(Ambiente.Conexao);
            // The local helper inserts one transaction with value 10 and card line "CT" plus the
            // device id, and returns the Transacao_Id that Incluir assigned.
            decimal Incluir(decimal dispositivo, decimal agente, decimal? usuario, decimal? caixa, Canal canal, MeioPagamento meio, int situacao, DateTime data)
            {
                var t = new TransacoesCT { Data = data, Canal = canal, Dispositivo_Id = dispositivo, Agente_Id = agente, Usuario_Id = usuario, Caixa_Id = caixa, MeioPagamento = meio, Tipo = 1, Situacao = situacao, ValCt = 10, NumeroCt = "CT" + dispositivo };
                repositorio.Incluir(t);
                return t.Transacao_Id;
            }
            // ids[0] is 08:00 on Dia, ids[1] is 23:00 on Dia+1 with no user or register, and
            // ids[2] is midnight on Dia+1, on the same device and register as ids[0].
            decimal[] ids =
            {
                Incluir(901, 901, 901, 1, Canal.Pos_Android, MeioPagamento.Dinheiro, 1, Dia.AddHours(8)),
                Incluir(902, 902, null, null, Canal.Aplicativo_ObroLor, MeioPagamento.Pix, 0, Dia.AddDays(1).AddHours(23)),
                Incluir(901, 901, 901, 1, Canal.Pos_Android, MeioPagamento.Dinheiro, 1, Dia.AddDays(1))
            };
            // ids[2] is recorded as the refund of ids[0]. That is why only ids[2] answers to the
            // refund filter and shows Reembolso 1.
            new TransacaoReembolsoRepository(Ambiente.Conexao).Incluir(new TransacoesReembolso { Transacao_Id = ids[2], Transacao_Reembolsada_Id = ids[0], Usuario_Id = 1, DataHora = Dia });
            return ids;
        }

        [Fact]
        public void Obter_ListaComFiltros()
        {
            decimal[] ids = Semear();
            // The window starts at 12:00 on Dia, yet the 08:00 transaction is listed, so the
            // service filters by whole days.
            decimal[] Ids(int? canal, string tipo, string agente, string disp, string caixa, string meio, int? situacao, int? reembolso, int dias = 1) =>
                Servico.Obter(Dia.AddHours(12), Dia.AddDays(dias), canal, tipo, agente, disp, caixa, meio, situacao, reembolso).Select(t => t.Transacao_Id).ToArray();

            // Rows come in date order: Dia 08:00, Dia+1 00:00, Dia+1 23:00.
            Assert.Equal(new[] { ids[0], ids[2], ids[1] }, Ids(null, null, null, null, null, null, null, null));
            // With dias 0 the window is Dia to Dia, and it still returns the 08:00 transaction, so
            // the end day counts in full.
            Assert.Equal(new[] { ids[0] }, Ids(null, null, null, null, null, null, null, null, 0));
            // Text filters take comma-separated lists, with or without spaces ("901,902", "0, 1").
            // Reembolso 0 keeps transactions that are not refunds.
            Assert.Equal(new[] { ids[1] }, Ids(2, "902", "901,902", "902", null, "3", 0, 0));
            Assert.Equal(new[] { ids[0], ids[2] }, Ids(1, "901", "901", "901", "1", "0, 1", 1, null));
            Assert.Equal(new[] { ids[2] }, Ids(null, null, null, null, null, null, null, 1));
            // The filters are combined with AND: register 1 belongs to agent 901, so agent 902
            // with register 1 matches nothing.
            Assert.Empty(Ids(null, null, "902", null, "1", null, null, null));
        }

        [Fact]
        public void ObterPorId_NomesDescricoesELinhaDoCartao()
        {
            decimal[] ids = Semear();

            var t = Servico.Obter(ids[0]);

            // ids[0] shows Reembolso 0 even though it was refunded, because the flag marks the
            // refund transaction and not the one refunded.
            Assert.Equal("Loja Centro 901 Revendedor João Operador ATM Centro ATM 1 Rede POS Android Dinheiro Recarga Transporte Confirmado CT901 10 0",
                $"{t.Agente} {t.AgenteTipo_Id} {t.AgenteTipo} {t.Usuario} {t.Dispositivo} {t.TipoDispDesc} {t.Caixa} {t.CanalDesc} {t.MeioPagamentoDesc} {t.TipoDesc} {t.SituacaoDesc} {t.NumeroCt} {t.ValCt:0} {t.Reembolso}");
            // Transacao_Ct_Id comes back as text holding the positive id of the card-line row.
            Assert.True(long.Parse(t.Transacao_Ct_Id) > 0);
            Assert.Equal((1, "POS", "Pix"), (Servico.Obter(ids[2]).Reembolso, Servico.Obter(ids[1]).TipoDispDesc, Servico.Obter(ids[1]).MeioPagamentoDesc));
            // An unknown id gives null.
            Assert.Null(Servico.Obter(-1));
        }
    }
}
