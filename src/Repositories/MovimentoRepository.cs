/*
 * Writes and reads an agent's account movements in the movimentos table, where the dc column marks
 * each amount as a credit ('C') or a debit. Obter lists the movements of a period, and
 * ObterSaldoInicial sums everything strictly before a given day. A statement can therefore start
 * from that balance and add the period's rows, since both methods use the same midnight boundary
 * taken from DateTime.Date.
 */
using Dapper;
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System;
using System.Collections.Generic;
using System.Data;

namespace ObroLor.Backoffice.Business.Repositories
{
    /// <summary>
    /// Repositório dos Movimentos da conta dos agentes
    /// </summary>
    public class MovimentoRepository : RepositoryBase, IMovimentoRepository
    {
        #region [ Construtores ]

        public MovimentoRepository(string connectionString) : base(connectionString) { }

        #endregion [ Construtores ]

        #region [ Métodos Publicos ]

        public void Incluir(Movimentos movimento)
        {
            using (IDbConnection conexao = Conexao())
            {
                // The id comes from seq_movimentos and is put on the entity before the insert
                // reads it.
                movimento.Mov_Id = ProximoId(conexao, "seq_movimentos");
                conexao.Execute(@"
                    INSERT INTO movimentos (mov_id, movtipo_id, agente_id, datamov, datalanc, dc, valor, identificador, historico, caixa_fcht_id, caixa_fcht_tit_id, consolidado, dispositivo_id)
                    VALUES (@Mov_Id, @MovTipo_Id, @Agente_Id, @DataMov, @DataLanc, @DC, @Valor, @Identificador, @Historico, @Caixa_Fcht_Id, @Caixa_Fcht_Tit_Id, @Consolidado, @Dispositivo_Id)", movimento);
            }
        }

        /// <summary>
        /// Movimentos do agente no período, em ordem de data; ValorC = Valor do crédito, ValorD = -Valor do débito
        /// </summary>
        public IEnumerable<Movimentos> Obter(DateTime dataIni, DateTime dataFin, decimal idAgente)
        {
            using (IDbConnection conexao = Conexao())
            {
                // The range is half-open on whole days: a dataFin of 14:30 on some day becomes
                // midnight of the following day, so every movement on the last day is included. A
                // debit of 50 comes back with ValorC 0 and ValorD -50, and a row with a dc other
                // than 'C' or 'D' gets 0 in both. The inner JOINs leave out any movement whose
                // type or agent row is missing.
                return conexao.Query<Movimentos>(@"
                    SELECT m.*, t.nome AS movtipo, a.nomefantasia AS agente,
                           CASE WHEN m.dc = 'C' THEN m.valor ELSE 0 END AS valorc,
                           CASE WHEN m.dc = 'D' THEN -m.valor ELSE 0 END AS valord
                      FROM movimentos m
                      JOIN movtipos t ON t.movtipo_id = m.movtipo_id
                      JOIN agentes a ON a.agente_id = m.agente_id
                     WHERE m.agente_id = @idAgente AND m.datamov >= @ini AND m.datamov < @fim
                     ORDER BY m.datamov, m.mov_id",
                    new { idAgente, ini = dataIni.Date, fim = dataFin.Date.AddDays(1) });
            }
        }

        /// <summary>
        /// Soma dos créditos menos os débitos do agente antes do dia informado
        /// </summary>
        public decimal ObterSaldoInicial(DateTime data, decimal idAgente)
        {
            using (IDbConnection conexao = Conexao())
            {
                // COALESCE turns an empty sum into 0, so an agent with no earlier movements starts
                // at 0, and any dc other than 'C' is subtracted. For example, credits of 100 and
                // 30 and a debit of 40 give 90.
                return conexao.QuerySingle<SaldoInicial>(@"
                    SELECT COALESCE(SUM(CASE WHEN dc = 'C' THEN valor ELSE -valor END), 0) AS ValorSaldoInicial
                      FROM movimentos
                     WHERE agente_id = @idAgente AND datamov < @data",
                    new { idAgente, data = data.Date }).ValorSaldoInicial;
            }
        }

        #endregion [ Métodos Publicos ]
    }
}
