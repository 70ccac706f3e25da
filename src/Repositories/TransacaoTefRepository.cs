/*
 * Stores the card (TEF) data of device transactions in transacoestef and reads it back by
 * transaction or by host NSU. Cancellation and conciliation leave transacoestef untouched and
 * update the transacoes row instead. SqlConciliar is internal so that TransacaoPixRepository can
 * run the same statement for Pix.
 */
using Dapper;
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using ObroLor.Backoffice.Business.Enums;
using System.Data;

namespace ObroLor.Backoffice.Business.Repositories
{
    /// <summary>
    /// Repositório dos dados TEF (cartão) das Transações dos dispositivos
    /// </summary>
    public class TransacaoTefRepository : RepositoryBase, ITransacaoTefRepository
    {
        #region [ Atributos ]

        /// <summary>
        /// Conciliação de uma transação de dispositivo (TEF ou Pix): id e taxa da adquirente na própria transação
        /// </summary>
        internal const string SqlConciliar = @"
            UPDATE transacoes SET id_transacao_adiq = @idTransacao_Adiq, valortaxa_adiq = @valorTaxa_Adiq, conciliado_adiq = 1
             WHERE transacao_id = @idTransacao";

        #endregion [ Atributos ]

        #region [ Construtores ]

        public TransacaoTefRepository(string connectionString) : base(connectionString) { }

        #endregion [ Construtores ]

        #region [ Métodos Publicos ]

        /// <summary>
        /// Only Transacao_Id is read from the entity. situacao becomes the Cancelado value and,
        /// unlike TransacaoRepository.Cancelar, no reason is written.
        /// </summary>
        public void Cancelar(TransacoesCT transacaoCt)
        {
            using (IDbConnection conexao = Conexao())
            {
                conexao.Execute("UPDATE transacoes SET situacao = @cancelado WHERE transacao_id = @Transacao_Id",
                    new { transacaoCt.Transacao_Id, cancelado = (int)TransacaoSituacao.Cancelado });
            }
        }

        public void Incluir(TransacoesTef transacoesTef)
        {
            using (IDbConnection conexao = Conexao())
            {
                // The id comes from seq_transacoestef and is placed on the entity before the
                // insert reads @Transacao_Tef_Id.
                transacoesTef.Transacao_Tef_Id = ProximoId(conexao, "seq_transacoestef");
                conexao.Execute(@"
                    INSERT INTO transacoestef (transacao_tef_id, transacao_id, autorizacao, dataautorizacao, idtransacao, instituicao, modpagamento, nsuhost, nsusitef, nomeportador, numerocartao)
                    VALUES (@Transacao_Tef_Id, @Transacao_Id, @Autorizacao, @DataAutorizacao, @IdTransacao, @Instituicao, @ModPagamento, @NsuHost, @NsuSitef, @NomePortador, @NumeroCartao)", transacoesTef);
            }
        }

        public TransacoesTef Obter(decimal transacao_Id)
        {
            using (IDbConnection conexao = Conexao())
            {
                // Returns the earliest TEF row of the transaction by transacao_tef_id, or null
                // when there is none.
                return conexao.QueryFirstOrDefault<TransacoesTef>("SELECT * FROM transacoestef WHERE transacao_id = @transacao_Id ORDER BY transacao_tef_id", new { transacao_Id });
            }
        }

        public TransacoesTef ObterByNsu(string nsu)
        {
            using (IDbConnection conexao = Conexao())
            {
                // Matches nsuhost only, not nsusitef, and returns the lowest transacao_tef_id
                // among duplicates.
                return conexao.QueryFirstOrDefault<TransacoesTef>("SELECT * FROM transacoestef WHERE nsuhost = @nsu ORDER BY transacao_tef_id", new { nsu });
            }
        }

        public void Conciliar(decimal idTransacao, string idTransacao_Adiq, decimal valorTaxa_Adiq)
        {
            using (IDbConnection conexao = Conexao())
            {
                // Sets the acquirer id and fee and marks conciliado_adiq as 1; a transaction id
                // with no matching row changes nothing.
                conexao.Execute(SqlConciliar, new { idTransacao, idTransacao_Adiq, valorTaxa_Adiq });
            }
        }

        #endregion [ Métodos Publicos ]
    }
}
