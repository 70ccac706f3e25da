/*
 * Turns a reconciled acquirer payment into an AdiqTransacao row, handing the insert to an
 * AdiqTransacaoRepository built on the same connection string.
 */
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System;

namespace ObroLor.Backoffice.Business.Repositories
{
    /// <summary>
    /// Repositório da conciliação: grava cada pagamento da adquirente como um registro AdiqTransacao
    /// </summary>
    public class ConciliacaoRepository : RepositoryBase, IConciliacaoRepository
    {
        #region [ Atributos ]

        /// <summary>
        /// Created in the constructor; the id sequence and the INSERT itself live in that
        /// repository.
        /// </summary>
        private readonly AdiqTransacaoRepository _adiqTransacaoRepository;

        #endregion [ Atributos ]

        #region [ Construtores ]

        public ConciliacaoRepository(string connectionString) : base(connectionString)
        {
            _adiqTransacaoRepository = new AdiqTransacaoRepository(connectionString);
        }

        #endregion [ Construtores ]

        #region [ Métodos Publicos ]

        /// <summary>
        /// Taxa = bruto - líquido, registrado agora, conciliado quando um dos ids é informado
        /// </summary>
        public void AdicionarAdiq(Conciliacoes conciliacao, decimal? atmTransacao_Id, decimal? recarga_Id)
        {
            // ValTaxa is derived, not read: a gross of 100.00 with a net of 97.50 stores a fee of
            // 2.50. Conciliado becomes 1 when atmTransacao_Id or recarga_Id has a value and 0 when
            // both are null. DataHoraReg is the local clock at insert time.
            _adiqTransacaoRepository.Incluir(new AdiqTransacao
            {
                IdTransacao = conciliacao.Id,
                MeioPagamento = conciliacao.MeioPagamento,
                DataHora = conciliacao.DataHora,
                Bandeira = conciliacao.Bandeira,
                Nsu = conciliacao.Nsu,
                Cartao = conciliacao.CartaoMask,
                NomePagador = conciliacao.NomePagador,
                ValBruto = conciliacao.ValorBruto,
                ValLiquido = conciliacao.ValorLiquido,
                ValTaxa = conciliacao.ValorBruto - conciliacao.ValorLiquido,
                DataHoraReg = DateTime.Now,
                Conciliado = atmTransacao_Id.HasValue || recarga_Id.HasValue ? 1 : 0,
                AtmTransacao_Id = atmTransacao_Id,
                Recarga_Id = recarga_Id
            });
        }

        #endregion [ Métodos Publicos ]
    }
}
