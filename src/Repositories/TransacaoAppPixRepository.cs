/*
 * Keeps the Pix data of app top-ups in transacoesapppix, keyed by its own sequence id and linked
 * to a top-up by recarga_id. Lookups go by top-up or by integracao_id. Conciliation writes the
 * acquirer's transaction id and fee onto the Pix rows themselves.
 */
using Dapper;
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System.Data;

namespace ObroLor.Backoffice.Business.Repositories
{
    /// <summary>
    /// Repositório dos dados Pix das recargas do aplicativo
    /// </summary>
    public class TransacaoAppPixRepository : RepositoryBase, ITransacaoAppPixRepository
    {
        #region [ Construtores ]

        public TransacaoAppPixRepository(string connectionString) : base(connectionString) { }

        #endregion [ Construtores ]

        #region [ Métodos Publicos ]

        public void Incluir(TransacoesAppPix transacoesAppPix)
        {
            using (IDbConnection conexao = Conexao())
            {
                // The id comes from seq_transacoesapppix and is set on the entity before the
                // insert reads it.
                transacoesAppPix.Recarga_Pix_Id = ProximoId(conexao, "seq_transacoesapppix");
                conexao.Execute(@"
                    INSERT INTO transacoesapppix (recarga_pix_id, recarga_id, numero_serial, integracao_id, tx_id, valor, situacao)
                    VALUES (@Recarga_Pix_Id, @Recarga_Id, @Numero_Serial, @Integracao_ID, @Tx_Id, @Valor, @Situacao)", transacoesAppPix);
            }
        }

        public TransacoesAppPix Obter(decimal recarga_Id)
        {
            using (IDbConnection conexao = Conexao())
            {
                // When a top-up has several Pix rows, the one with the lowest recarga_pix_id is
                // returned; the result is null when there are none.
                return conexao.QueryFirstOrDefault<TransacoesAppPix>("SELECT * FROM transacoesapppix WHERE recarga_id = @recarga_Id ORDER BY recarga_pix_id", new { recarga_Id });
            }
        }

        public TransacoesAppPix ObterByNsu(string nsu)
        {
            using (IDbConnection conexao = Conexao())
            {
                // The NSU is matched against the integracao_id column.
                return conexao.QueryFirstOrDefault<TransacoesAppPix>("SELECT * FROM transacoesapppix WHERE integracao_id = @nsu ORDER BY recarga_pix_id", new { nsu });
            }
        }

        public void Conciliar(decimal idRecarga, string idTransacao_Adiq, decimal valorTaxa_Adiq)
        {
            using (IDbConnection conexao = Conexao())
            {
                // Updates every Pix row of the top-up and sets no conciliado flag, unlike the
                // device-transaction conciliation.
                conexao.Execute("UPDATE transacoesapppix SET id_transacao_adiq = @idTransacao_Adiq, valortaxa_adiq = @valorTaxa_Adiq WHERE recarga_id = @idRecarga",
                    new { idRecarga, idTransacao_Adiq, valorTaxa_Adiq });
            }
        }

        #endregion [ Métodos Publicos ]
    }
}
