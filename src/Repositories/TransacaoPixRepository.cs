/*
 * Stores the Pix data of device transactions in transacoespix, linked to the transaction by
 * atmtransacao_id, and reads it back by transaction or by integracao_id. Conciliation leaves
 * transacoespix untouched: it runs the SQL shared from TransacaoTefRepository on the transacoes
 * row itself.
 */
using Dapper;
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System.Data;

namespace ObroLor.Backoffice.Business.Repositories
{
    /// <summary>
    /// Repositório dos dados Pix das Transações dos dispositivos
    /// </summary>
    public class TransacaoPixRepository : RepositoryBase, ITransacaoPixRepository
    {
        #region [ Construtores ]

        public TransacaoPixRepository(string connectionString) : base(connectionString) { }

        #endregion [ Construtores ]

        #region [ Métodos Publicos ]

        public void Incluir(TransacoesPix transacoesPix)
        {
            using (IDbConnection conexao = Conexao())
            {
                // The id comes from seq_transacoespix and is assigned before the insert reads
                // @Atmtransacao_Pix_Id.
                transacoesPix.Atmtransacao_Pix_Id = ProximoId(conexao, "seq_transacoespix");
                conexao.Execute(@"
                    INSERT INTO transacoespix (atmtransacao_pix_id, atmtransacao_id, numero_serial, integracao_id, tx_id, valor, situacao)
                    VALUES (@Atmtransacao_Pix_Id, @AtmTransacao_Id, @Numero_Serial, @Integracao_ID, @Tx_Id, @Valor, @Situacao)", transacoesPix);
            }
        }

        public TransacoesPix Obter(decimal transacaoId)
        {
            using (IDbConnection conexao = Conexao())
            {
                // Returns the earliest Pix row of the transaction by atmtransacao_pix_id, or null
                // when there is none.
                return conexao.QueryFirstOrDefault<TransacoesPix>("SELECT * FROM transacoespix WHERE atmtransacao_id = @transacaoId ORDER BY atmtransacao_pix_id", new { transacaoId });
            }
        }

        public TransacoesPix ObterByNsu(string nsu)
        {
            using (IDbConnection conexao = Conexao())
            {
                return conexao.QueryFirstOrDefault<TransacoesPix>("SELECT * FROM transacoespix WHERE integracao_id = @nsu ORDER BY atmtransacao_pix_id", new { nsu });
            }
        }

        public void Conciliar(decimal idTransacao, string idTransacao_Adiq, decimal valorTaxa_Adiq)
        {
            using (IDbConnection conexao = Conexao())
            {
                // The anonymous object's property names must stay idTransacao, idTransacao_Adiq
                // and valorTaxa_Adiq, because the shared SQL binds those names. That SQL also sets
                // conciliado_adiq to 1 on the transaction.
                conexao.Execute(TransacaoTefRepository.SqlConciliar, new { idTransacao, idTransacao_Adiq, valorTaxa_Adiq });
            }
        }

        #endregion [ Métodos Publicos ]
    }
}
