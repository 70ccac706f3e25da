/*
 * Keeps agent types in agentetipos, with insert, update, delete and reads on the id, nome and
 * situacao columns. Incluir takes the key from seq_agentetipos through ProximoId on the same
 * connection and writes it into the object before inserting.
 */
using Dapper;
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System.Collections.Generic;
using System.Data;

namespace ObroLor.Backoffice.Business.Repositories
{
    /// <summary>
    /// Repositório de Tipos de Agente
    /// </summary>
    public class AgenteTipoRepository : RepositoryBase, IAgenteTipoRepository
    {
        #region [ Construtores ]

        public AgenteTipoRepository(string connectionString) : base(connectionString) { }

        #endregion [ Construtores ]

        #region [ Métodos Públicos ]

        public void Incluir(AgenteTipos agenteTipos)
        {
            using (IDbConnection conexao = Conexao())
            {
                // Set on the caller's object, so the new key is visible after Incluir returns.
                agenteTipos.AgenteTipo_Id = ProximoId(conexao, "seq_agentetipos");
                conexao.Execute("INSERT INTO agentetipos (agentetipo_id, nome, situacao) VALUES (@AgenteTipo_Id, @Nome, @Situacao)", agenteTipos);
            }
        }

        /// <summary>
        /// Matches on AgenteTipo_Id; an id with no row changes nothing and raises no error.
        /// </summary>
        public void Alterar(AgenteTipos agenteTipos)
        {
            using (IDbConnection conexao = Conexao())
                conexao.Execute("UPDATE agentetipos SET nome = @Nome, situacao = @Situacao WHERE agentetipo_id = @AgenteTipo_Id", agenteTipos);
        }

        public void Excluir(AgenteTipos agenteTipos)
        {
            using (IDbConnection conexao = Conexao())
                conexao.Execute("DELETE FROM agentetipos WHERE agentetipo_id = @AgenteTipo_Id", agenteTipos);
        }

        /// <summary>
        /// Every type, whatever its situacao, ordered by nome.
        /// </summary>
        public IEnumerable<AgenteTipos> Obter()
        {
            using (IDbConnection conexao = Conexao())
                return conexao.Query<AgenteTipos>("SELECT agentetipo_id, nome, situacao FROM agentetipos ORDER BY nome");
        }

        /// <summary>
        /// Null when no type has that id.
        /// </summary>
        public AgenteTipos Obter(int id)
        {
            using (IDbConnection conexao = Conexao())
                return conexao.QueryFirstOrDefault<AgenteTipos>("SELECT agentetipo_id, nome, situacao FROM agentetipos WHERE agentetipo_id = @id", new { id });
        }

        #endregion [ Métodos Públicos ]
    }
}
