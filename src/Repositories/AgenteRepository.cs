/*
 * Keeps agents in the agentes table. Incluir draws the new key from seq_agentes through ProximoId
 * on the same connection and writes it into the object before inserting, while Alterar and Excluir
 * match on Agente_Id. Reads share one SELECT that joins agentetipos and pessoas to add the type
 * and person names.
 */
using Dapper;
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System.Collections.Generic;
using System.Data;

namespace ObroLor.Backoffice.Business.Repositories
{
    /// <summary>
    /// Repositório de Agentes, com os nomes do tipo de agente e da pessoa
    /// </summary>
    public class AgenteRepository : RepositoryBase, IAgenteRepository
    {
        #region [ Atributos ]

        /// <summary>
        /// Inner joins, so an agent whose type or person row is missing does not appear in either
        /// Obter.
        /// </summary>
        private const string Consulta = @"SELECT a.agente_id, a.agentetipo_id, t.nome AS AgenteTipo, a.idpessoa, p.nomersocial AS Pessoa,
                   a.nomefantasia, a.cpfcnpj, a.email, a.celular, a.observacao, a.situacao
              FROM agentes a
              JOIN agentetipos t ON t.agentetipo_id = a.agentetipo_id
              JOIN pessoas p ON p.idpessoa = a.idpessoa";

        #endregion [ Atributos ]

        #region [ Construtores ]

        public AgenteRepository(string connectionString) : base(connectionString) { }

        #endregion [ Construtores ]

        #region [ Métodos Públicos ]

        public void Incluir(Agentes agentes)
        {
            using (IDbConnection conexao = Conexao())
            {
                // Assigned before the insert, so the caller's object carries the new key
                // afterwards.
                agentes.Agente_Id = ProximoId(conexao, "seq_agentes");
                conexao.Execute(@"INSERT INTO agentes (agente_id, agentetipo_id, idpessoa, nomefantasia, cpfcnpj, email, celular, observacao, situacao)
                                  VALUES (@Agente_Id, @AgenteTipo_Id, @IdPessoa, @NomeFantasia, @CPFCNPJ, @Email, @Celular, @Observacao, @Situacao)", agentes);
            }
        }

        public void Alterar(Agentes agentes)
        {
            using (IDbConnection conexao = Conexao())
                conexao.Execute(@"UPDATE agentes SET agentetipo_id = @AgenteTipo_Id, idpessoa = @IdPessoa, nomefantasia = @NomeFantasia, cpfcnpj = @CPFCNPJ,
                                         email = @Email, celular = @Celular, observacao = @Observacao, situacao = @Situacao
                                   WHERE agente_id = @Agente_Id", agentes);
        }

        /// <summary>
        /// Only the agentes row is deleted here; this method does not touch agentesconfigs or
        /// agenteusuarios rows that refer to the agent.
        /// </summary>
        public void Excluir(Agentes agentes)
        {
            using (IDbConnection conexao = Conexao())
                conexao.Execute("DELETE FROM agentes WHERE agente_id = @Agente_Id", agentes);
        }

        /// <summary>
        /// The whole list, with no filter on situacao, ordered by nomefantasia.
        /// </summary>
        public IEnumerable<Agentes> Obter()
        {
            using (IDbConnection conexao = Conexao())
                return conexao.Query<Agentes>(Consulta + " ORDER BY a.nomefantasia");
        }

        /// <summary>
        /// Returns null when no agent has that id.
        /// </summary>
        public Agentes Obter(int id)
        {
            using (IDbConnection conexao = Conexao())
                return conexao.QueryFirstOrDefault<Agentes>(Consulta + " WHERE a.agente_id = @id", new { id });
        }

        #endregion [ Métodos Públicos ]
    }
}
