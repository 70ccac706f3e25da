/*
 * Reads and writes transactions in transacoes together with their Cartão Transporte row in
 * transacoesct. Every read goes through Consultar, which appends a filter to the shared Selecao
 * joins and then fills in the description texts of the enum fields. The writes are cancellation,
 * the reembolsado flag, and inclusion of both rows in one database transaction. Filters arrive as
 * comma-separated id strings, which RepositoryBase.Ids turns into arrays, or into null to switch
 * that filter off.
 */
using Dapper;
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using ObroLor.Backoffice.Business.Enums;
using ObroLor.Backoffice.Core.Extension;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ObroLor.Backoffice.Business.Repositories
{
    /// <summary>
    /// Repositório das Transações com a sua linha de Cartão Transporte
    /// </summary>
    public class TransacaoRepository : RepositoryBase, ITransacaoRepository
    {
        #region [ Atributos ]

        /// <summary>
        /// Only dispositivos is an inner join, so a transaction whose device row is missing is left
        /// out, while a missing agent, agent type, user or card row comes back as null. caixa_id
        /// and transacao_ct_id are cast to text to fill string properties. A transaction with
        /// several transacoesct rows yields one row per card row.
        /// </summary>
        private const string Selecao = @"
            SELECT t.*, t.caixa_id::text AS caixa, d.descricao AS dispositivo, d.tipodisp,
                   a.agentetipo_id, tp.nome AS agentetipo, a.nomefantasia AS agente, u.nome AS usuario,
                   ct.transacao_ct_id::text AS transacao_ct_id, ct.numeroct, ct.valct
              FROM transacoes t
              JOIN dispositivos d ON d.dispositivo_id = t.dispositivo_id
              LEFT JOIN agentes a ON a.agente_id = t.agente_id
              LEFT JOIN agentetipos tp ON tp.agentetipo_id = a.agentetipo_id
              LEFT JOIN agenteusuarios u ON u.usuario_id = t.usuario_id
              LEFT JOIN transacoesct ct ON ct.transacao_id = t.transacao_id";

        #endregion [ Atributos ]

        #region [ Construtores ]

        public TransacaoRepository(string connectionString) : base(connectionString) { }

        #endregion [ Construtores ]

        #region [ Métodos Publicos ]

        public void Cancelar(decimal transacaoId, string motivo)
        {
            using (IDbConnection conexao = Conexao())
            {
                // Stores the enum's int value along with the reason; a transaction id that matches
                // no row changes nothing.
                conexao.Execute("UPDATE transacoes SET situacao = @cancelado, motivocancelamento = @motivo WHERE transacao_id = @transacaoId",
                    new { transacaoId, motivo, cancelado = (int)TransacaoSituacao.Cancelado });
            }
        }

        /// <summary>
        /// Grava a transação e a sua linha de cartão numa só transação do banco, com os novos ids postos na entidade.
        /// Reembolsado, Reembolso e os dados da adquirente começam zerados: cada um é gravado pela sua própria operação.
        /// </summary>
        public void Incluir(TransacoesCT transacao)
        {
            using (IDbConnection conexao = Conexao())
            {
                // BeginTransaction needs an open connection, so the connection is opened here
                // rather than left to Dapper.
                conexao.Open();
                using (IDbTransaction transacaoBanco = conexao.BeginTransaction())
                {
                    // Both ids are drawn inside the transaction and written onto the entity so the
                    // caller receives them. nextval is not rolled back, so a failed inclusion
                    // still leaves a gap in each sequence.
                    transacao.Transacao_Id = ProximoId(conexao, "seq_transacoes", transacaoBanco);
                    // Transacao_Ct_Id is a string on the entity, so the numeric id is converted
                    // here and cast back with ::bigint in the insert.
                    transacao.Transacao_Ct_Id = ProximoId(conexao, "seq_transacoesct", transacaoBanco).ToString();

                    // Both INSERTs are sent as one command, and the second reuses @Transacao_Id as
                    // the card row's link to the transaction.
                    conexao.Execute(@"
                        INSERT INTO transacoes (transacao_id, data, canal, dispositivo_id, agente_id, usuario_id, caixa_id, valdin, valdeb, valcred, valpix, valboleto,
                                                valtransacao, meiopagamento, tipo, situacao, parceiro_id, atmcaixa_id, nsu)
                        VALUES (@Transacao_Id, @Data, @Canal, @Dispositivo_Id, @Agente_Id, @Usuario_Id, @Caixa_Id, @ValDin, @ValDeb, @ValCred, @ValPix, @ValBoleto,
                                @ValTransacao, @MeioPagamento, @Tipo, @Situacao, @Parceiro_Id, @AtmCaixa_Id, @Nsu);
                        INSERT INTO transacoesct (transacao_ct_id, transacao_id, numeroct, valct) VALUES (@Transacao_Ct_Id::bigint, @Transacao_Id, @NumeroCt, @ValCt)",
                        transacao, transacaoBanco);

                    // If anything above throws, Commit is never reached, and disposing the
                    // transaction rolls back both inserts.
                    transacaoBanco.Commit();
                }
            }
        }

        /// <summary>
        /// Each null argument, and each id list that is null, empty or blank, turns its condition
        /// off. The ::integer and ::bigint[] casts let PostgreSQL type a parameter that is sent as
        /// null. For example, an agente of '3, 7' becomes [3, 7] and matches t.agente_id 3 or 7,
        /// while 'x' makes long.Parse throw a FormatException before any query runs.
        /// </summary>
        public IEnumerable<TransacoesCT> Obter(DateTime dataIni, DateTime dataFin, int? canal, string agenteTipo, string agente, string dispositivo, string caixa, string meioPagamento, int? situacao, int? reembolso)
        {
            return Consultar(@"
                 WHERE t.data >= @ini AND t.data < @fim
                   AND (@canal::integer IS NULL OR t.canal = @canal)
                   AND (@agenteTipos::bigint[] IS NULL OR a.agentetipo_id = ANY(@agenteTipos))
                   AND (@agentes::bigint[] IS NULL OR t.agente_id = ANY(@agentes))
                   AND (@dispositivos::bigint[] IS NULL OR t.dispositivo_id = ANY(@dispositivos))
                   AND (@caixas::bigint[] IS NULL OR t.caixa_id = ANY(@caixas))
                   AND (@meios::bigint[] IS NULL OR t.meiopagamento = ANY(@meios))
                   AND (@situacao::integer IS NULL OR t.situacao = @situacao)
                   AND (@reembolso::integer IS NULL OR t.reembolso = @reembolso)
                 ORDER BY t.data, t.transacao_id, ct.transacao_ct_id",
                new
                {
                    ini = dataIni.Date,
                    fim = dataFin.Date.AddDays(1),
                    canal,
                    agenteTipos = Ids(agenteTipo),
                    agentes = Ids(agente),
                    dispositivos = Ids(dispositivo),
                    caixas = Ids(caixa),
                    meios = Ids(meioPagamento),
                    situacao,
                    reembolso
                });
        }

        public TransacoesCT Obter(decimal transacaoId)
        {
            // Ordering by card row with LIMIT 1 returns the transaction with its lowest
            // transacao_ct_id when it has several; the result is null when the id is not found.
            return Consultar(" WHERE t.transacao_id = @transacaoId ORDER BY ct.transacao_ct_id LIMIT 1", new { transacaoId }).FirstOrDefault();
        }

        public TransacoesCT ObterByIdTransacaoAdiq(string idTransacaoAdiq)
        {
            // When several transactions carry the same acquirer id, the one with the lowest
            // transacao_id is returned.
            return Consultar(" WHERE t.id_transacao_adiq = @idTransacaoAdiq ORDER BY t.transacao_id, ct.transacao_ct_id LIMIT 1", new { idTransacaoAdiq }).FirstOrDefault();
        }

        public bool ByIdTransacaoAdiq(string idTransacaoAdiq)
        {
            using (IDbConnection conexao = Conexao())
            {
                // EXISTS always yields exactly one true or false value, so the result is never
                // null.
                return conexao.ExecuteScalar<bool>("SELECT EXISTS (SELECT 1 FROM transacoes WHERE id_transacao_adiq = @idTransacaoAdiq)", new { idTransacaoAdiq });
            }
        }

        public void Reembolsada(decimal transacaoId, bool reembolsada)
        {
            using (IDbConnection conexao = Conexao())
            {
                // The bool is stored as 1 or 0.
                conexao.Execute("UPDATE transacoes SET reembolsado = @reembolsado WHERE transacao_id = @transacaoId",
                    new { transacaoId, reembolsado = reembolsada ? 1 : 0 });
            }
        }

        #endregion [ Métodos Publicos ]

        #region [ Métodos Privados ]

        private List<TransacoesCT> Consultar(string filtro, object parametros)
        {
            using (IDbConnection conexao = Conexao())
            {
                List<TransacoesCT> transacoes = conexao.Query<TransacoesCT>(Selecao + filtro, parametros).ToList();

                transacoes.ForEach(t =>
                {
                    // Canal and MeioPagamento get their description directly, while TipoDisp, Tipo
                    // and Situacao are numbers cast to their enums before GetDescription.
                    t.CanalDesc = t.Canal.GetDescription();
                    t.TipoDispDesc = ((DispositivoTipo)t.TipoDisp).GetDescription();
                    t.MeioPagamentoDesc = t.MeioPagamento.GetDescription();
                    t.TipoDesc = ((TransacaoTipo)t.Tipo).GetDescription();
                    t.SituacaoDesc = ((TransacaoSituacao)t.Situacao).GetDescription();
                });

                return transacoes;
            }
        }

        #endregion [ Métodos Privados ]
    }
}
