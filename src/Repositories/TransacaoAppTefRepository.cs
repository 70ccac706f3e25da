/*
 * Reads and reconciles the card (TEF) data of app top-ups in transacoesapptef. Its transacao_id
 * column holds the top-up id, so both the lookup and the conciliation filter on that column.
 */
using Dapper;
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System.Data;

namespace ObroLor.Backoffice.Business.Repositories
{
    /// <summary>
    /// Repositório dos dados TEF (cartão) das recargas do aplicativo, cuja chave é o id da recarga
    /// </summary>
    public class TransacaoAppTefRepository : RepositoryBase, ITransacaoAppTefRepository
    {
        #region [ Construtores ]

        public TransacaoAppTefRepository(string connectionString) : base(connectionString) { }

        #endregion [ Construtores ]

        #region [ Métodos Publicos ]

        public TransacoesAppTef Obter(decimal recarga_Id)
        {
            using (IDbConnection conexao = Conexao())
            {
                return conexao.QueryFirstOrDefault<TransacoesAppTef>("SELECT * FROM transacoesapptef WHERE transacao_id = @recarga_Id", new { recarga_Id });
            }
        }

        public TransacoesAppTef ObterByNsuAndNrCartao(string nsu, string nrcartao)
        {
            using (IDbConnection conexao = Conexao())
            {
                // Both the NSU and the card number must match. Among several matches the lowest
                // transacao_id is returned, and the result is null when nothing matches.
                return conexao.QueryFirstOrDefault<TransacoesAppTef>("SELECT * FROM transacoesapptef WHERE nsuhost = @nsu AND numerocartao = @nrcartao ORDER BY transacao_id", new { nsu, nrcartao });
            }
        }

        public void Conciliar(decimal idRecarga, string idTransacao_Adiq, decimal valorTaxa_Adiq)
        {
            using (IDbConnection conexao = Conexao())
            {
                // Only the acquirer id and fee change, and no conciliado flag is set in this
                // table.
                conexao.Execute("UPDATE transacoesapptef SET id_transacao_adiq = @idTransacao_Adiq, valortaxa_adiq = @valorTaxa_Adiq WHERE transacao_id = @idRecarga",
                    new { idRecarga, idTransacao_Adiq, valorTaxa_Adiq });
            }
        }

        #endregion [ Métodos Publicos ]
    }
}
