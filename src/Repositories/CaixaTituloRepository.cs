/*
 * Lists the bills generated by cash closings in caixastitulos, with agent and agent type names. A
 * subquery computes pago and vencido for each row so that the outer WHERE can filter on them.
 * Every filter is optional and skipped when its parameter is null. The rows then get PagoDesc and
 * VencidoDesc from the SimNao descriptions.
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
    /// Repositório dos Títulos (boletos) dos fechamentos de Caixa
    /// </summary>
    public class CaixaTituloRepository : RepositoryBase, ICaixaTituloRepository
    {
        #region [ Construtores ]

        public CaixaTituloRepository(string connectionString) : base(connectionString) { }

        #endregion [ Construtores ]

        #region [ Métodos Publicos ]

        /// <summary>
        /// Pago = 1 com data de pagamento; Vencido = 1 sem pagamento e com vencimento antes de hoje
        /// </summary>
        public IEnumerable<CaixasTitulos> Obter(DateTime? dataGeracaoIni, DateTime? dataGeracaoFin, DateTime? dataVenctoIni, DateTime? dataVenctoFin, string agenteTipo, string agente, int? pago, int? vencido)
        {
            // Each date pair becomes a half-open range ending at the midnight after the end date,
            // so an end of 15:30 still includes that whole day. A null start or end leaves that
            // side open.
            using (IDbConnection conexao = Conexao())
            {
                // A bill is pago when it has a datapagamento. It is vencido only when unpaid with
                // a due date before the database's current_date, so an unpaid bill due today is
                // not yet vencido, and a paid one never is.
                List<CaixasTitulos> titulos = conexao.Query<CaixasTitulos>(@"
                    SELECT * FROM (
                        SELECT t.*, a.agentetipo_id, tp.nome AS agentetipo, a.nomefantasia AS agente,
                               CASE WHEN t.datapagamento IS NULL THEN 0 ELSE 1 END AS pago,
                               CASE WHEN t.datapagamento IS NULL AND t.datavencimento < current_date THEN 1 ELSE 0 END AS vencido
                          FROM caixastitulos t
                          JOIN agentes a ON a.agente_id = t.agente_id
                          JOIN agentetipos tp ON tp.agentetipo_id = a.agentetipo_id) x
                     WHERE (@geracaoIni::timestamp IS NULL OR datageracao >= @geracaoIni)
                       AND (@geracaoFim::timestamp IS NULL OR datageracao < @geracaoFim)
                       AND (@venctoIni::timestamp IS NULL OR datavencimento >= @venctoIni)
                       AND (@venctoFim::timestamp IS NULL OR datavencimento < @venctoFim)
                       AND (@agenteTipos::bigint[] IS NULL OR agentetipo_id = ANY(@agenteTipos))
                       AND (@agentes::bigint[] IS NULL OR agente_id = ANY(@agentes))
                       AND (@pago::integer IS NULL OR pago = @pago)
                       AND (@vencido::integer IS NULL OR vencido = @vencido)
                     ORDER BY datavencimento, caixa_fcht_tit_id",
                    new
                    {
                        geracaoIni = dataGeracaoIni?.Date,
                        geracaoFim = dataGeracaoFin?.Date.AddDays(1),
                        venctoIni = dataVenctoIni?.Date,
                        venctoFim = dataVenctoFin?.Date.AddDays(1),
                        agenteTipos = Ids(agenteTipo),
                        agentes = Ids(agente),
                        pago,
                        vencido
                    }).ToList();

                // Pago and Vencido are 0 or 1 from the CASE expressions; they are cast to SimNao
                // only to read the description.
                titulos.ForEach(t =>
                {
                    t.PagoDesc = ((SimNao)t.Pago).GetDescription();
                    t.VencidoDesc = ((SimNao)t.Vencido).GetDescription();
                });

                return titulos;
            }
        }

        #endregion [ Métodos Publicos ]
    }
}
