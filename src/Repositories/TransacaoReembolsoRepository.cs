using Dapper;
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System.Data;

namespace ObroLor.Backoffice.Business.Repositories
{
    /// <summary>
    /// Repositório do vínculo entre a transação de reembolso e a transação reembolsada
    /// </summary>
    public class TransacaoReembolsoRepository : RepositoryBase, ITransacaoReembolsoRepository
    {
        #region [ Construtores ]

        public TransacaoReembolsoRepository(string connectionString) : base(connectionString) { }

        #endregion [ Construtores ]

        #region [ Métodos Publicos ]

        /// <summary>
        /// Grava o vínculo e marca a nova transação como reembolso (Reembolso = 1), numa só transação do banco
        /// </summary>
        public void Incluir(TransacoesReembolso transacoesReembolso)
        {
            using (IDbConnection conexao = Conexao())
            {
                conexao.Open();
                using (IDbTransaction transacaoBanco = conexao.BeginTransaction())
                {
                    transacoesReembolso.Transacao_Reembolso_Id = ProximoId(conexao, "seq_transacoesreembolso", transacaoBanco);
                    conexao.Execute(@"
                        INSERT INTO transacoesreembolso (transacao_reembolso_id, transacao_id, transacao_reembolsada_id, usuario_id, datahora)
                        VALUES (@Transacao_Reembolso_Id, @Transacao_Id, @Transacao_Reembolsada_Id, @Usuario_Id, @DataHora);
                        UPDATE transacoes SET reembolso = 1 WHERE transacao_id = @Transacao_Id", transacoesReembolso, transacaoBanco);
                    transacaoBanco.Commit();
                }
            }
        }

        #endregion [ Métodos Publicos ]
    }
}
