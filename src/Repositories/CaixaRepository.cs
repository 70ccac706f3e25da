/*
 * Reads device cash sessions from caixas, with the names of their agent, agent type, user and
 * device joined in. Obter filters by an opening-date range plus optional agent, user and situacao
 * filters. ObterCaixaAberto finds the latest open session of one agent, user and device. Both pass
 * their rows through Descrever to fill SituacaoDesc.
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
    /// Repositório dos Caixas dos dispositivos
    /// </summary>
    public class CaixaRepository : RepositoryBase, ICaixaRepository
    {
        #region [ Atributos ]

        /// <summary>
        /// Inner joins: a session whose agent, type, user or device row is missing is not returned.
        /// </summary>
        private const string Selecao = @"
            SELECT c.*, a.agentetipo_id, tp.nome AS agentetipo, a.nomefantasia AS agente, u.nome AS usuario, d.descricao AS dispositivo
              FROM caixas c
              JOIN agentes a ON a.agente_id = c.agente_id
              JOIN agentetipos tp ON tp.agentetipo_id = a.agentetipo_id
              JOIN agenteusuarios u ON u.usuario_id = c.usuario_id
              JOIN dispositivos d ON d.dispositivo_id = c.dispositivo_id";

        #endregion [ Atributos ]

        #region [ Construtores ]

        public CaixaRepository(string connectionString) : base(connectionString) { }

        #endregion [ Construtores ]

        #region [ Métodos Publicos ]

        public IEnumerable<Caixas> Obter(DateTime dataAberturaIni, DateTime dataAberturaFin, string agente, string usuario, int? situacao)
        {
            using (IDbConnection conexao = Conexao())
            {
                // Dates form a half-open whole-day range, from dataAberturaIni's midnight to the
                // midnight after dataAberturaFin. The casts give each optional parameter a type,
                // so the filter is skipped when Ids returns null for agente or usuario, or when
                // situacao is null.
                return Descrever(conexao.Query<Caixas>(Selecao + @"
                     WHERE c.dataabertura >= @ini AND c.dataabertura < @fim
                       AND (@agentes::bigint[] IS NULL OR c.agente_id = ANY(@agentes))
                       AND (@usuarios::bigint[] IS NULL OR c.usuario_id = ANY(@usuarios))
                       AND (@situacao::integer IS NULL OR c.situacao = @situacao)
                     ORDER BY c.dataabertura, c.caixa_id",
                    new { ini = dataAberturaIni.Date, fim = dataAberturaFin.Date.AddDays(1), agentes = Ids(agente), usuarios = Ids(usuario), situacao }));
            }
        }

        public Caixas ObterCaixaAberto(decimal agenteId, decimal usuarioId, decimal posId)
        {
            using (IDbConnection conexao = Conexao())
            {
                // If the same agent, user and device have more than one open session, only the one
                // opened last is returned. Returns null when none is open.
                return Descrever(conexao.Query<Caixas>(Selecao + @"
                     WHERE c.agente_id = @agenteId AND c.usuario_id = @usuarioId AND c.dispositivo_id = @posId AND c.situacao = @aberto
                     ORDER BY c.dataabertura DESC LIMIT 1",
                    new { agenteId, usuarioId, posId, aberto = (int)CaixaSituacao.Aberto })).FirstOrDefault();
            }
        }

        #endregion [ Métodos Publicos ]

        #region [ Métodos Privados ]

        /// <summary>
        /// Materializes the rows so the description can be set on each one before they are
        /// returned.
        /// </summary>
        private static List<Caixas> Descrever(IEnumerable<Caixas> caixas)
        {
            List<Caixas> lista = caixas.ToList();
            lista.ForEach(c => c.SituacaoDesc = c.Situacao.GetDescription());
            return lista;
        }

        #endregion [ Métodos Privados ]
    }
}
