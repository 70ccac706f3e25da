using Dapper;
using Npgsql;
using ObroLor.Backoffice.Business.Entities;
using System;
using System.Data;
using System.Linq;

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

        /// <summary>
        /// Ids de um filtro separado por vírgulas; null (sem filtro) quando nulo ou vazio
        /// </summary>
        protected static long[] Ids(string lista)
        {
            if (string.IsNullOrWhiteSpace(lista))
                return null;

            return lista.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Select(long.Parse).ToArray();
        }

        #endregion [ Métodos Protegidos ]
    }
}
