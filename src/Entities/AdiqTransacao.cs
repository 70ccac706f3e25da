/*
 * Holds one Adiq_Transacao record as plain settable properties with no logic of its own.
 */
using System;

namespace ObroLor.Backoffice.Business.Entities
{
    /// <summary>
    /// Classe de entidade do Adiq_Transacao
    /// </summary>
    public class AdiqTransacao
    {
        #region [ Propriedades ]

        public decimal AdiqTransacao_Id { set; get; }
        public string IdTransacao { set; get; }
        public string MeioPagamento { set; get; }
        public DateTime DataHora { set; get; }
        public string Bandeira { set; get; }
        public string Nsu { set; get; }
        public string Cartao { set; get; }
        public string NomePagador { set; get; }
        public decimal ValBruto { set; get; }
        public decimal ValLiquido { set; get; }
        public decimal ValTaxa { set; get; }
        public DateTime DataHoraReg { set; get; }
        public int Conciliado { set; get; }
        /// <summary>
        /// Set independently of Conciliado, and nothing here keeps the two in step.
        /// </summary>
        public string ConciliadoDesc { set; get; }
        /// <summary>
        /// Both links are nullable, so a record may carry AtmTransacao_Id, Recarga_Id, both or
        /// neither.
        /// </summary>
        public decimal? AtmTransacao_Id { set; get; }
        public decimal? Recarga_Id { set; get; }

        #endregion [ Propriedades ]
    }
}
