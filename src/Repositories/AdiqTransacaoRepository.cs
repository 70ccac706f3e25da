/*
 * Stores and lists the acquirer payment records kept in adiqtransacao. Incluir gets the next id
 * from seq_adiqtransacao through ProximoId on the same connection, writes it back into the given
 * object and then inserts every column. Obter reads a date range, optionally filtered by the
 * reconciled mark, and fills ConciliadoDesc for display.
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
    /// Repositório dos pagamentos da adquirente gravados pela conciliação
    /// </summary>
    public class AdiqTransacaoRepository : RepositoryBase, IAdiqTransacaoRepository
    {
        #region [ Construtores ]

        public AdiqTransacaoRepository(string connectionString) : base(connectionString) { }

        #endregion [ Construtores ]

        #region [ Métodos Publicos ]

        public void Incluir(AdiqTransacao adiqTransacao)
        {
            using (IDbConnection conexao = Conexao())
            {
                // The id is set on the caller's object before the insert, so the caller can read
                // the new key afterwards.
                adiqTransacao.AdiqTransacao_Id = ProximoId(conexao, "seq_adiqtransacao");
                conexao.Execute(@"
                    INSERT INTO adiqtransacao (adiqtransacao_id, idtransacao, meiopagamento, datahora, bandeira, nsu, cartao, nomepagador, valbruto, valliquido, valtaxa,
                                               datahorareg, conciliado, atmtransacao_id, recarga_id)
                    VALUES (@AdiqTransacao_Id, @IdTransacao, @MeioPagamento, @DataHora, @Bandeira, @Nsu, @Cartao, @NomePagador, @ValBruto, @ValLiquido, @ValTaxa,
                            @DataHoraReg, @Conciliado, @AtmTransacao_Id, @Recarga_Id)", adiqTransacao);
            }
        }

        /// <summary>
        /// Registros do período (DataHora); conciliado 0 ou 1 filtra pela marca, outro valor lista todos
        /// </summary>
        public IEnumerable<AdiqTransacao> Obter(DateTime dataIni, DateTime dataFin, int conciliado)
        {
            using (IDbConnection conexao = Conexao())
            {
                // The range is half-open on whole days: from dataIni's midnight up to the midnight
                // after dataFin, so a record at 23:59 on the last day is included. With conciliado
                // -1, as the example caller passes, NOT IN (0, 1) holds and the mark is not
                // filtered.
                List<AdiqTransacao> registros = conexao.Query<AdiqTransacao>(@"
                    SELECT * FROM adiqtransacao
                     WHERE datahora >= @ini AND datahora < @fim
                       AND (@conciliado NOT IN (0, 1) OR conciliado = @conciliado)
                     ORDER BY datahora, adiqtransacao_id",
                    new { ini = dataIni.Date, fim = dataFin.Date.AddDays(1), conciliado }).ToList();

                registros.ForEach(r => r.ConciliadoDesc = ((SimNao)r.Conciliado).GetDescription());
                return registros;
            }
        }

        #endregion [ Métodos Publicos ]
    }
}
