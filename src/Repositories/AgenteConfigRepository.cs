/*
 * Reads and writes agent settings in agentesconfigs, keyed by agente_id. Incluir takes no id from
 * a sequence: the row's key is the Agente_Id already set on the object. Every read goes through
 * one shared SELECT that joins the agent, its type and its person to add display names.
 */
using Dapper;
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System.Collections.Generic;
using System.Data;

namespace ObroLor.Backoffice.Business.Repositories
{
    /// <summary>
    /// Repositório das configurações de Agente (uma por agente), com tipo, pessoa, nome fantasia e
    /// CPF/CNPJ do agente
    /// </summary>
    public class AgenteConfigRepository : RepositoryBase, IAgenteConfigRepository
    {
        #region [ Atributos ]

        /// <summary>
        /// Inner joins: a settings row whose agent, agent type or person row is missing is left out
        /// of every read.
        /// </summary>
        private const string Consulta = @"SELECT c.agente_id, t.nome AS AgenteTipo, a.idpessoa, p.nomersocial AS Pessoa, a.nomefantasia, a.cpfcnpj,
                   c.perccomissao, c.bolvalmin, c.bolvalmax, c.bolalerta, c.bolbloq, c.bolvenctodia, c.bolvalortx, c.creditovallimite
              FROM agentesconfigs c
              JOIN agentes a ON a.agente_id = c.agente_id
              JOIN agentetipos t ON t.agentetipo_id = a.agentetipo_id
              JOIN pessoas p ON p.idpessoa = a.idpessoa";

        #endregion [ Atributos ]

        #region [ Construtores ]

        public AgenteConfigRepository(string connectionString) : base(connectionString) { }

        #endregion [ Construtores ]

        #region [ Métodos Públicos ]

        public void Incluir(AgentesConfigs configs)
        {
            using (IDbConnection conexao = Conexao())
                conexao.Execute(@"INSERT INTO agentesconfigs (agente_id, perccomissao, bolvalmin, bolvalmax, bolalerta, bolbloq, bolvenctodia, bolvalortx, creditovallimite)
                                  VALUES (@Agente_Id, @PercComissao, @BolValMin, @BolValMax, @BolAlerta, @BolBloq, @BolVenctoDia, @BolValorTx, @CreditoValLimite)", configs);
        }

        /// <summary>
        /// Updates by agente_id only. When no row has that id, nothing changes and no error is
        /// raised, because the affected-row count is not checked.
        /// </summary>
        public void Alterar(AgentesConfigs configs)
        {
            using (IDbConnection conexao = Conexao())
                conexao.Execute(@"UPDATE agentesconfigs SET perccomissao = @PercComissao, bolvalmin = @BolValMin, bolvalmax = @BolValMax, bolalerta = @BolAlerta,
                                         bolbloq = @BolBloq, bolvenctodia = @BolVenctoDia, bolvalortx = @BolValorTx, creditovallimite = @CreditoValLimite
                                   WHERE agente_id = @Agente_Id", configs);
        }

        /// <summary>
        /// Deletes the settings row only; the agentes row itself stays.
        /// </summary>
        public void Excluir(AgentesConfigs configs)
        {
            using (IDbConnection conexao = Conexao())
                conexao.Execute("DELETE FROM agentesconfigs WHERE agente_id = @Agente_Id", configs);
        }

        /// <summary>
        /// All settings with no filter, ordered by a.nomefantasia.
        /// </summary>
        public IEnumerable<AgentesConfigs> Obter()
        {
            using (IDbConnection conexao = Conexao())
                return conexao.Query<AgentesConfigs>(Consulta + " ORDER BY a.nomefantasia");
        }

        /// <summary>
        /// Returns null when the agent has no settings row, or when one of its joined rows is
        /// missing.
        /// </summary>
        public AgentesConfigs Obter(int agente_id)
        {
            using (IDbConnection conexao = Conexao())
                return conexao.QueryFirstOrDefault<AgentesConfigs>(Consulta + " WHERE c.agente_id = @agente_id", new { agente_id });
        }

        #endregion [ Métodos Públicos ]
    }
}
