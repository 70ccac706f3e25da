using Dapper;
using Npgsql;
using ObroLor.Backoffice.Business.Entities;
using System.Data;

namespace ObroLor.Backoffice.Business.Repositories
{
    /// <summary>
    /// Base dos repositórios: conexão com o PostgreSQL e próximo id de uma sequência
    /// </summary>
    public abstract class RepositoryBase
    {
        #region [ Atributos ]

        private readonly string _connectionString;

        #endregion [ Atributos ]

        #region [ Construtores ]

        protected RepositoryBase(string connectionString)
        {
            _connectionString = connectionString;
        }

        #endregion [ Construtores ]

        #region [ Métodos Protegidos ]

        protected IDbConnection Conexao()
        {
            return new NpgsqlConnection(_connectionString);
        }

        protected static decimal ProximoId(IDbConnection conexao, string sequencia, IDbTransaction transacao = null)
        {
            return conexao.QuerySingle<Sequencia>("SELECT nextval(@sequencia::regclass) AS Proximo_Id", new { sequencia }, transacao).Proximo_Id;
        }

        #endregion [ Métodos Protegidos ]
    }
}
