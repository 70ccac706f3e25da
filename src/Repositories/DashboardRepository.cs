using Dapper;
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Dtos;
using System.Collections.Generic;
using System.Data;

namespace ObroLor.Backoffice.Business.Repositories
{
    /// <summary>
    /// Repositório dos dados de monitoramento dos dispositivos
    /// </summary>
    public class DashboardRepository : RepositoryBase, IDashboardRepository
    {
        #region [ Construtores ]

        public DashboardRepository(string connectionString) : base(connectionString) { }

        #endregion [ Construtores ]

        #region [ Métodos Publicos ]

        /// <summary>
        /// Um registro por dispositivo, com a última transação e os alertas de bobina: acabando quando controla
        /// bobina e o contador atingiu o percentual do tamanho; acabou quando o contador atingiu o tamanho
        /// </summary>
        public IEnumerable<DashboardDispositivoDto> DadosDispositivos()
        {
            using (IDbConnection conexao = Conexao())
            {
                return conexao.Query<DashboardDispositivoDto>(@"
                    SELECT d.dispositivo_id AS dispositivoid, d.descricao, d.tipodisp, d.serial, d.percentualalertabobina, d.tamanhobobina,
                           d.contadorbobina AS contagembobina, d.usuarioautonomo_id,
                           CASE WHEN d.percentualalertabobina > 0 AND d.tamanhobobina > 0
                                 AND d.contadorbobina * 100 >= d.percentualalertabobina * d.tamanhobobina THEN 1 ELSE 0 END AS alertabobinaacabando,
                           CASE WHEN d.tamanhobobina > 0 AND d.contadorbobina >= d.tamanhobobina THEN 1 ELSE 0 END AS alertabobinaacabou,
                           (SELECT max(t.data) FROM transacoes t WHERE t.dispositivo_id = d.dispositivo_id) AS datahoraultimatransacao
                      FROM dispositivos d
                     ORDER BY d.dispositivo_id");
            }
        }

        #endregion [ Métodos Publicos ]
    }
}
